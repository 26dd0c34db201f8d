using Microsoft.DirectX;
using System;
using System.Windows.Forms;

// Wrapper class around a directX camera
// This class is a simple OO style design to wrap a camera for use in Direct3D .
// - Supports yaw, pitch and roll rotations and walking along the Z axis
// - Builds the View and Projection transforms for Direct3D
public class clsCameraDX
{
	/// <summary>
	/// Degree to radian factor; Yaw, Pitch, Roll and SetProjection all take angles in degrees and
	/// convert here.
	/// </summary>
	private const double DEG2RAD = Math.PI / 180.0;
	private const double RAD2DEG = 180.0 / Math.PI;
	private Matrix m_oViewMatrix;
	private Matrix m_oProjectionMatrix;

	private float m_fFovDEG;
	private float m_fAspectRatio;
	private float m_fNearPlane;
	private float m_fFarPlane;

	#region Views / Projections / Transforms

	/// <summary>
	/// Setting this replaces the view matrix directly; any later change to position or an axis
	/// rebuilds it and discards the assigned value.
	/// </summary>
	public Matrix ViewMatrix
	{
		get { return m_oViewMatrix; }
		set { m_oViewMatrix = value; }
	}

	public Matrix ProjectionMatrix
	{
		get { return m_oProjectionMatrix; }
	}
	#endregion

	#region Properties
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
		get
		{
			// The camera sits at Z = distance, where cls3DDX builds the pipe, so setting 5 then
			// reading gives 5.
			return m_oPosition.Z;
		}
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
	/// Returns (length, polar angle from +Z in degrees, azimuth in the XY plane in degrees) packed
	/// into X, Y, Z. A zero-length direction gives NaN for the polar angle.
	/// </summary>
	public Vector3 DirectionSpherical
	{
		get
		{
			// Length() is sqrt - no real need to optimize
			double fR = m_oLookAtVector.Length();
			// cos(theta) = pz/r
			double fTHETA = RAD2DEG * Math.Acos(m_oLookAtVector.Z / fR);
			// tan(phi) = py/px
			double fPHI = RAD2DEG * Math.Atan2(m_oLookAtVector.Y, m_oLookAtVector.X);
			return new Vector3((float)fR, (float)fTHETA, (float)fPHI);
		}
	}

	/// <summary>
	/// Same polar angle as DirectionSpherical.Y; for direction (0,0,1) it is 0, for (1,0,0) it is
	/// 90.
	/// </summary>
	public float AngleFromAxis
	{
		get
		{
			// Length() is sqrt - no real need to optimize
			double fR = m_oLookAtVector.Length();
			// cos(theta) = pz/r
			double fTHETA = RAD2DEG * Math.Acos(m_oLookAtVector.Z / fR);
			return (float)fTHETA;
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

	public float FovDEG
	{
		get { return m_fFovDEG; }
		set
		{
			// Values outside 1 to under 180 degrees are ignored without error and the old
			// projection stays.
			if (value >= 1.0f && value < 180.0f)
			{
				m_fFovDEG = value;
				SetProjection(m_fFovDEG, m_fAspectRatio, m_fNearPlane, m_fFarPlane);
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

	#endregion

	#region Variable decleration
	// the world space position of the camera
	private Vector3 m_oPosition = new Vector3(0.0f, 0.0f, 0.0f);

	// the up and right vector of the camera , usefull for FPS motion .
	private Vector3 m_oUpVector = new Vector3(0.0f, -1.0f, 0.0f);
	private Vector3 m_oRightVector = new Vector3(1.0f, 0.0f, 0.0f);


	// the look at vector is self explanatory
	private Vector3 m_oLookAtVector = new Vector3(0.0f, 0.0f, 1.0f);

	#endregion

	#region ctor
	/// <param name="fFieldOfView">Angle of view DEG</param>
	public clsCameraDX(Vector3 oPosition, Vector3 oDirection,
		float fFieldOfView, float fAspectRatio, float fNearPlane, float fFarPlane)
	{
		// Position is assigned before Direction, and each setter rebuilds the view matrix from the
		// current default axes.
		Position = oPosition;
		Direction = oDirection;
		SetProjection(
			fFieldOfView,
			fAspectRatio,
			fNearPlane,
			fFarPlane);
	}
	#endregion

	#region Maniuplation methods

	public void Yaw(float fAngleFVDEG)
	{
		// rotate about the world Y axis
		Matrix oMatrix = Matrix.RotationY((float)fAngleFVDEG * (float)DEG2RAD);
		// Direction is rotated before RightVector, and each assignment rebuilds and
		// re-orthogonalises the axes in between, so the second rotation acts on already adjusted
		// vectors.
		Direction = Vector3.TransformCoordinate(Direction, oMatrix);
		RightVector = Vector3.TransformCoordinate(RightVector, oMatrix);
	}

	public void Pitch(float fAngleFVDEG)
	{
		// rotate the up and direction about the  cameras right axis
		Matrix oMatrix = Matrix.RotationAxis(RightVector, (float)fAngleFVDEG * (float)DEG2RAD);
		UpVector = Vector3.TransformCoordinate(UpVector, oMatrix);
		Direction = Vector3.TransformCoordinate(Direction, oMatrix);
	}

	public void Roll(float fAngleFVDEG)
	{
		//rotate the up and right axis about the camera direction
		Matrix oMatrix = Matrix.RotationAxis(Direction, (float)fAngleFVDEG * (float)DEG2RAD);
		UpVector = Vector3.TransformCoordinate(UpVector, oMatrix);
		RightVector = Vector3.TransformCoordinate(RightVector, oMatrix);
	}

	public void Walk(float fUnits)
	{
		// move the camera along the world Z axis
		m_oPosition.Z += fUnits;
		ViewMatrix = BuildViewMatrix();
	}

	public void ResetRotation()
	{
		// Just re-init to default positions
		m_oUpVector = new Vector3(0.0f, -1.0f, 0.0f);
		m_oRightVector = new Vector3(1.0f, 0.0f, 0.0f);
		m_oLookAtVector = new Vector3(0.0f, 0.0f, 1.0f);
		ViewMatrix = BuildViewMatrix();
	}
	#endregion

	#region Implementation
	// Builds a view transform matrix
	private Matrix BuildViewMatrix()
	{
		// Keep camera's axes orthogonal to each other
		m_oLookAtVector = Vector3.Normalize(Direction);
		m_oUpVector = Vector3.Cross(Direction, RightVector);
		m_oUpVector = Vector3.Normalize(UpVector);
		// Right is not normalised here; it stays unit length only when up and direction are unit
		// and perpendicular.
		m_oRightVector = Vector3.Cross(UpVector, Direction);

		// fill in the values
		Matrix oMat;
		// The translation row holds the negated eye position projected on each axis, so the eye
		// itself maps to the origin.
		float EyeDotRight = -Vector3.Dot(RightVector, Position);
		float EyeDotUp = -Vector3.Dot(UpVector, Position);
		float EyeDotDir = -Vector3.Dot(Direction, Position);
		// right
		oMat.M11 = RightVector.X; oMat.M12 = UpVector.X; oMat.M13 = Direction.X; oMat.M14 = 0f;
		// up
		oMat.M21 = RightVector.Y; oMat.M22 = UpVector.Y; oMat.M23 = Direction.Y; oMat.M24 = 0f;
		// dir
		oMat.M31 = RightVector.Z; oMat.M32 = UpVector.Z; oMat.M33 = Direction.Z; oMat.M34 = 0f;
		// position
		oMat.M41 = EyeDotRight; oMat.M42 = EyeDotUp; oMat.M43 = EyeDotDir; oMat.M44 = 1f;
		return oMat;
	}

	public void SetProjection(float fFieldOfViewDEG, float fAspectRatio, float fNearPlane, float fFarPlane)
	{
		m_fFovDEG = fFieldOfViewDEG;
		m_fAspectRatio = fAspectRatio;
		m_fNearPlane = fNearPlane;
		m_fFarPlane = fFarPlane;
		// Build the projection matrix
		m_oProjectionMatrix = Matrix.PerspectiveFovLH(
			(float)(fFieldOfViewDEG * DEG2RAD),
			fAspectRatio,
			fNearPlane,
			fFarPlane);
	}
	#endregion
}
