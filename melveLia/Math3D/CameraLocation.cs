using System;

namespace melveLia.Math3D
{
	/// <summary>
	/// Where a camera stands and how it is turned. The camera is turned about X, then Y, then Z
	/// (radians) and then moved to its location; GetMatrix gives the inverse, from world to camera
	/// space. PropertyChanged is raised on every change.
	/// </summary>
	public class CameraLocation
	{
		float mXAxisAngle, mYAxisAngle, mZAxisAngle;
		float mXLocation, mYLocation, mZLocation;

		public event EventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(EventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		void Set(ref float field, float value)
		{
			if (field != value)
			{
				field = value;
				OnPropertyChanged(EventArgs.Empty);
			}
		}

		public float XAxisAngle { get { return mXAxisAngle; } set { Set(ref mXAxisAngle, value); } }
		public float YAxisAngle { get { return mYAxisAngle; } set { Set(ref mYAxisAngle, value); } }
		public float ZAxisAngle { get { return mZAxisAngle; } set { Set(ref mZAxisAngle, value); } }
		public float XLocation { get { return mXLocation; } set { Set(ref mXLocation, value); } }
		public float YLocation { get { return mYLocation; } set { Set(ref mYLocation, value); } }
		public float ZLocation { get { return mZLocation; } set { Set(ref mZLocation, value); } }

		/// <summary>
		/// The view matrix, a new object on each call.
		/// </summary>
		public Matrix4 GetMatrix()
		{
			Matrix4 m = Matrix4.TranslationMatrix(-mXLocation, -mYLocation, -mZLocation);
			m.RotationZ(-mZAxisAngle, Matrix4Order.Append);
			m.RotationY(-mYAxisAngle, Matrix4Order.Append);
			m.RotationX(-mXAxisAngle, Matrix4Order.Append);
			return m;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2})", mXLocation, mYLocation, mZLocation);
		}
	}
}
