/*
 * Keeps a camera pose as a position plus direction, up and right vectors, and turns it into a
 * left-handed view matrix. A perspective projection matrix is built alongside it from field of
 * view, aspect ratio and clip planes. Every pose setter rebuilds the view matrix at once. That
 * rebuild renormalizes the direction and re-derives up and right from it, so the three axes stay
 * perpendicular after each change. Yaw, Pitch, Roll and Walk change the pose through those setters
 * or fields.
 */
using System;

using Microsoft.DirectX;

namespace TORLATIX.ScanEx.Base.CS
{
	/// <summary>
	/// Camera class for 3D graphic, based on DirectX Matrix
	/// </summary>
	public class cCamera
	{
		//..............................
		// Member variables
		//..............................
		private Matrix m_oViewMatrix = new Matrix();
		private Matrix m_oProjectionMatrix = new Matrix();
		private float m_fFieldOfViewDEG;
		private float m_fAspectRatio;
		private float m_fNearPlane;
		private float m_fFarPlane;
		private Vector3 m_oUpVector = new Vector3(0, -1, 0);
		private Vector3 m_oRightVector = new Vector3(1, 0, 0);
		private Vector3 m_oLookAtVector = new Vector3(0, 0, 1);
		private Vector3 m_oPosition = new Vector3(0, 0, 0);
		private const double DEG2RAD = Math.PI / 180;
		private const double RAD2DEG = 180 / Math.PI;

		//..............................


		public cCamera(Vector3 oPosition, Vector3 oDirection,float fFieldOfView, float fAspectRatio, float fNearPlane, float fFarPlane)
		{
			// Position is set before Direction, so the view matrix is built twice, and only the
			// second build sees both values.
			Position = oPosition;
			Direction = oDirection;
			SetProjection(fFieldOfView, fAspectRatio, fNearPlane, fFarPlane);
		}

		public void Yaw(float fAngleFVDEG)
		{
			// Turns about the world Y axis, not the camera's up vector. Each assignment rebuilds
			// the view matrix, so the right vector transformed on the next line is the one that
			// rebuild just re-derived from the new direction.
			Matrix matRotation = Matrix.RotationY((float)(fAngleFVDEG * Math.PI / 180));
			Direction = Vector3.TransformCoordinate(Direction, matRotation);
			RightVector = Vector3.TransformCoordinate(RightVector, matRotation);
		}

		public void Pitch(float fAngleFVDEG)
		{
			// Tilts about the camera's current right vector, with the angle converted from degrees
			// inline.
			Matrix matRotation = Matrix.RotationAxis(RightVector, (float)(fAngleFVDEG * Math.PI / 180));

			// Rotate the 'up vector'
			UpVector = Vector3.TransformCoordinate(UpVector, matRotation);

			// And the direction
			Direction = Vector3.TransformCoordinate(Direction, matRotation);
		}

		public void Roll(float fAngleFVDEG)
		{
			// Spins about the viewing direction itself, so the direction is unchanged and only up
			// and right turn.
			Matrix matRotation = Matrix.RotationAxis(Direction, (float)(fAngleFVDEG * Math.PI / 180));

			// Rotate the 'up vector'
			UpVector = Vector3.TransformCoordinate(UpVector, matRotation);

			// And the 'right vector'
			RightVector = Vector3.TransformCoordinate(RightVector, matRotation);
		}

		public void Walk(float fUnits)
		{
			// Moves along the world Z axis whatever the camera faces. The field is changed
			// directly, so the view matrix must be rebuilt by hand.
			m_oPosition.Z += fUnits;
			ViewMatrix = BuildViewMatrix();
		}

		public void ResetRotation()
		{
			// Writes the fields directly, so all three vectors are replaced before the single
			// rebuild. Position is kept.
			m_oUpVector = new Vector3(0, -1, 0);
			m_oRightVector = new Vector3(1, 0, 0);
			m_oLookAtVector = new Vector3(0, 0, 1);
			ViewMatrix = BuildViewMatrix();
		}

		//..............................

		private Matrix BuildViewMatrix()
		{
			//Assign direction as a normalized copy of the original,
			//otherwise we perform a lot of unnecessary complex calculations
			m_oLookAtVector = Vector3.Normalize(Direction);
			// Up becomes direction × right, normalized, and then right becomes up × direction,
			// which keeps the three axes mutually perpendicular even if the inputs were not.
			m_oUpVector = Vector3.Cross(Direction, RightVector);
			m_oUpVector = Vector3.Normalize(UpVector);
			m_oRightVector = Vector3.Cross(UpVector, Direction);

			Matrix matView; 

			// The negated dot products move the camera to the origin in camera space. A camera at
			// (0,0,-10) looking along (0,0,1) gets a Z translation of 10.
			float fDotProductRight = -Vector3.Dot(RightVector, Position);
			float fDotProductUp = -Vector3.Dot(UpVector, Position);
			float fDotProductDirection = -Vector3.Dot(Direction, Position);

			// Right, up and direction fill the columns of the rotation block, as DirectX's
			// row-vector convention needs.
			matView.M11 = RightVector.X;
			matView.M12 = UpVector.X;
			matView.M13 = Direction.X;
			matView.M14 = 0.0f;

			matView.M21 = RightVector.Y;
			matView.M22 = UpVector.Y;
			matView.M23 = Direction.Y;
			matView.M24 = 0.0f;

			matView.M31 = RightVector.Z;
			matView.M32 = UpVector.Z;
			matView.M33 = Direction.Z;
			matView.M34 = 0.0f;

			matView.M41 = fDotProductRight;
			matView.M42 = fDotProductUp;
			matView.M43 = fDotProductDirection;
			matView.M44 = 1.0f;
			          
			return matView;
		}

		public void SetProjection(float fFieldOfViewDEG, float fAspectRatio, float fNearPlane, float fFarPlane)
		{
			m_fFieldOfViewDEG = fFieldOfViewDEG;
			m_fAspectRatio = fAspectRatio;
			m_fNearPlane = fNearPlane;
			m_fFarPlane = fFarPlane;

			// Degrees become radians here, so 45 gives about 0.785.
			m_oProjectionMatrix = Matrix.PerspectiveFovLH((float)(fFieldOfViewDEG * DEG2RAD), fAspectRatio, fNearPlane, fFarPlane);
		}

		public Matrix ViewMatrix
		{
			get { return m_oViewMatrix; }
			set { m_oViewMatrix = value; }
		}

		public Matrix ProjectionMatrix
		{ 
			get { return m_oProjectionMatrix; }
		}

		public Vector3 Position
		{
			get { return m_oPosition; }
			set
			{
				m_oPosition = value;
				ViewMatrix = BuildViewMatrix();
			}
		}

      public float DistM
      {
         // The getter returns Z as the setter stores it, so reading back a set value keeps its
         // sign.
         get { return m_oPosition.Z; }
         set 
         { 
            m_oPosition.Z = value;
            ViewMatrix = BuildViewMatrix();
         }
      }


		public Vector3 Direction
		{
			get { return m_oLookAtVector; }
			set
			{
				m_oLookAtVector = value;
				ViewMatrix = BuildViewMatrix();
			}
		}

		/// <summary>
		/// Returns a spherical vector (Radius, angle from z axis, angle in plane xy) 
		/// that is equal to the direction vector in cartesian direction.
		/// </summary>
		public Vector3 DirectionSpherical
		{
			get 
			{
				// After any setter the stored direction is normalized, so the radius is 1. For
				// (1,0,0) the result is (1, 90, 0). The last angle is measured from X toward Y,
				// and a zero-length vector makes the division give NaN.
				double fRadius = m_oLookAtVector.Length();
				double fAngleFromZ = RAD2DEG * Math.Acos(m_oLookAtVector.Z / fRadius);
				double fAngleInXZPlane = RAD2DEG * Math.Atan2(m_oLookAtVector.Y, m_oLookAtVector.X);

				return new Vector3((float)fRadius, (float)fAngleFromZ, (float)fAngleInXZPlane);
			}
		}

		public float AngleFromAxis
		{
			get
			{
				double fRadius = m_oLookAtVector.Length();
				double fAngleFromZ = RAD2DEG * Math.Acos(m_oLookAtVector.Z / fRadius);

				return (float)fAngleFromZ;
			}
		}

		public Vector3 UpVector
		{
			get { return m_oUpVector; }
			set
			{
				m_oUpVector = value;
				ViewMatrix = BuildViewMatrix();
			}
		}

		public Vector3 RightVector
		{
			get { return m_oRightVector; }
			set
			{
				m_oRightVector = value;
				ViewMatrix = BuildViewMatrix();
			}
		}

		public float FieldOfViewDEG
		{
			get { return m_fFieldOfViewDEG; }
			set
			{
				// Values outside [1, 180) are ignored silently and the old projection stays.
				// SetProjection itself has no such limit.
				if(value >= 1 && value < 180)
				{
					m_fFieldOfViewDEG = value;
					SetProjection( m_fFieldOfViewDEG, m_fAspectRatio, m_fNearPlane, m_fFarPlane);
				}
			}
		}

		public float AspectRatio
		{
			get { return m_fAspectRatio; }
		}

		public float NearPlane
		{
			get { return m_fNearPlane; }
		}

		public float FarPlane
		{
			get { return m_fFarPlane; }
		}
	}
}
