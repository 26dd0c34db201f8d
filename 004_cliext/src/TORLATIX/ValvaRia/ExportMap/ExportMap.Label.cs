/*
 * Holds a text, a one-byte type code and two Vertex objects, a position and a direction. Both
 * vertexes are created with the label and held in readonly fields, so every setter writes into
 * those same instances and each getter hands out the live object.
 */
namespace TORLATIX.ValvaRia.ExportMap
{
    public class Label
    {
        private string mText;
        private byte mType;
        private readonly Vertex mPosition = new Vertex();
        private readonly Vertex mDirection = new Vertex();

        public Label()
        {
            // Text starts as an empty string, so GetText does not return null unless SetText was
            // given null.
            mText = "";
        }

        public void SetText(string Text)
        {
            mText = Text;
        }

        public string GetText()
        {
            return mText;
        }
        
        public void SetType(byte Type)
        {
            mType = Type;
        }

        /// <summary>
        /// Declared without override, this hides Object.GetType for calls made through a Label
        /// reference; a call through an object reference still returns the runtime type.
        /// </summary>
        public byte GetType()
        {
            return mType;
        }

        public void SetPosition(double X, double Y, double Z)
        {
            Vertex position = mPosition;

            position.X = X;
            position.Y = Y;
            position.Z = Z;
        }

        /// <summary>
        /// Z keeps whatever value it had; the two-value overloads change only X and Y.
        /// </summary>
        public void SetPosition(double X, double Y)
        {
            Vertex position = mPosition;

            position.X = X;
            position.Y = Y;
        }

        public void SetPosition(Vertex Position)
        {
            mPosition.op_Assign(Position);
        }

        public Vertex GetPosition()
        {
            return mPosition;
        }

        public void SetDirection(double X, double Y, double Z)
        {
            Vertex direction = mDirection;

            direction.X = X;
            direction.Y = Y;
            direction.Z = Z;
        }

        public void SetDirection(double X, double Y)
        {
            Vertex direction = mDirection;

            direction.X = X;
            direction.Y = Y;
        }

        public void SetDirection(Vertex Direction)
        {
            mDirection.op_Assign(Direction);
        }

        public Vertex GetDirection()
        {
            return mDirection;
        }
    }
}
