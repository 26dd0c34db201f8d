/*
 * Holds one undoable edit on a pipe: type says which kind of edit it was, and x, y and z hold its
 * amounts. One constructor fills only x and y, one fills only z, and one records a MainRotateZ
 * with x, y, the angle in degrees in z, and two rotation flags. Invert rewrites the amounts in
 * place so the step describes the opposite edit.
 */
namespace TORLATIX.AlnoLor
{
    internal class clsUndoStep
    {
        internal clsPipe pipe;

        /// <summary>
        /// Every constructor stores this unchanged, Invert never touches it, and ToString shows it.
        /// </summary>
        internal double distM;

        internal enmUndoType type;

        internal double x;

        internal double y;

        internal double z;

        internal bool rotationIsAtUpperEnd;

        internal bool rotationIsRecursive;

        internal clsUndoStep(clsPipe currentPipe, double currentDistM, enmUndoType undoType, double undoX, double undoY)
        {
            // Every constructor first resets all amounts and flags, so any field its parameters
            // don't cover stays zero or false.
            x = 0.0;
            y = 0.0;
            z = 0.0;
            rotationIsAtUpperEnd = false;
            rotationIsRecursive = false;
            pipe = currentPipe;
            distM = currentDistM;
            type = undoType;
            x = undoX;
            y = undoY;
        }

        internal clsUndoStep(clsPipe currentPipe, double currentDistM, enmUndoType undoType, double undoZ)
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
            rotationIsAtUpperEnd = false;
            rotationIsRecursive = false;
            pipe = currentPipe;
            distM = currentDistM;
            type = undoType;
            z = undoZ;
        }

        internal clsUndoStep(clsPipe currentPipe, double currentDistM, double mainX, double mainY, double AngleDegZ, bool isUpperEndRotation, bool isRecursiveRotation)
        {
            x = 0.0;
            y = 0.0;
            z = 0.0;
            rotationIsAtUpperEnd = false;
            rotationIsRecursive = false;
            pipe = currentPipe;
            distM = currentDistM;
            type = enmUndoType.MainRotateZ;
            x = mainX;
            y = mainY;
            z = AngleDegZ;
            rotationIsAtUpperEnd = isUpperEndRotation;
            rotationIsRecursive = isRecursiveRotation;
        }

        /// <summary>
        /// Reverses the step in place according to its type. Moves and rotations flip sign, and
        /// plan scales take the reciprocal. Amounts the type doesn't use are cleared to zero. A
        /// MainRotateZ keeps its x, y and flags and negates only the angle. Example: a RootMoveXY
        /// of (2, -3) becomes (-2, 3). A type not tested here is left unchanged.
        /// </summary>
        internal void Invert()
        {
            if (type == enmUndoType.MainRotateZ)
            {
                z *= -1.0;
                return;
            }
            if (type == enmUndoType.RootMoveXY)
            {
                x *= -1.0;
                y *= -1.0;
                z = 0.0;
                return;
            }
            if (type == enmUndoType.AngleChangeZ)
            {
                x = 0.0;
                y = 0.0;
                z *= -1.0;
                return;
            }
            // A plan scale inverts to the reciprocal factor.
            if (type == enmUndoType.PlanScaleXY)
            {
                // Example: a 1.01 scale becomes about 0.990099; a stored factor of zero gives
                // infinity in double arithmetic.
                x = 1.0 / x;
                y = 1.0 / y;
                z = 0.0;
                return;
            }
            if (type == enmUndoType.PlanMoveXY)
            {
                x *= -1.0;
                y *= -1.0;
                z = 0.0;
                return;
            }
            if (type == enmUndoType.PlanRotateZ)
            {
                x = 0.0;
                y = 0.0;
                z *= -1.0;
            }
        }

        public override string ToString()
        {
            // pipe must be set, because its IDString is read here.
            return type.ToString() + ", x=" + x.ToString() + ", y=" + y.ToString() + ", z=" + z.ToString() + ", UpperEndRot=" + rotationIsAtUpperEnd.ToString() + ", pipe=" + pipe.IDString + ", distM=" + distM.ToString();
        }
    }
}
