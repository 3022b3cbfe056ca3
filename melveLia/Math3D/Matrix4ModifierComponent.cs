using System;
using System.ComponentModel;

namespace melveLia.Math3D
{
	/// <summary>
	/// Holds a transform that editors change step by step: a rotation with its translation, and a
	/// rotation anchor that the rotation turns about. Matrix gives the result,
	/// T(anchor) * transform * T(-anchor). Every change raises MatrixChanged.
	/// </summary>
	public class Matrix4ModifierComponent : Component
	{
		Matrix4 mMatrix = Matrix4.Identity;
		Point3D mRotationAnchor;

		public Matrix4ModifierComponent()
		{
		}

		public Matrix4ModifierComponent(IContainer container)
		{
			container.Add(this);
		}

		public event EventHandler MatrixChanged;

		protected virtual void OnMatrixChanged(EventArgs e)
		{
			if (MatrixChanged != null)
				MatrixChanged(this, e);
		}

		/// <summary>
		/// The resulting matrix, a new object on each read.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Matrix4 Matrix
		{
			get { return Matrix4.TranslationMatrix(mRotationAnchor) * mMatrix * Matrix4.TranslationMatrix(-mRotationAnchor); }
		}

		/// <summary>
		/// Combines m into the transform, on the side that order gives.
		/// </summary>
		public void MultiplyMatrix(Matrix4 m, Matrix4Order order)
		{
			mMatrix.Multiply(m, order);
			OnMatrixChanged(EventArgs.Empty);
		}

		/// <summary>
		/// The rotation as angles about X, Y and Z (radians), turned in that order. Setting them
		/// keeps the translation.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point3D EulerAngles
		{
			get
			{
				float sy = Math.Max(-1, Math.Min(1, -mMatrix[2, 0]));
				return new Point3D(
					(float)Math.Atan2(mMatrix[2, 1], mMatrix[2, 2]),
					(float)Math.Asin(sy),
					(float)Math.Atan2(mMatrix[1, 0], mMatrix[0, 0]));
			}
			set
			{
				Point3D t = Translation3D;
				Matrix4 m = Matrix4.Identity;
				m.RotationX(value.X);
				m.RotationY(value.Y);
				m.RotationZ(value.Z);
				m.Translate(t.X, t.Y, t.Z);
				mMatrix = m;
				OnMatrixChanged(EventArgs.Empty);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point3D Translation3D
		{
			get { return new Point3D(mMatrix[0, 3], mMatrix[1, 3], mMatrix[2, 3]); }
			set
			{
				mMatrix[0, 3] = value.X;
				mMatrix[1, 3] = value.Y;
				mMatrix[2, 3] = value.Z;
				OnMatrixChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// X and Y of the translation; setting them keeps Z.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point2D Translation2D
		{
			get { return Translation3D.XY; }
			set { Translation3D = new Point3D(value, mMatrix[2, 3]); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point3D RotationAnchor
		{
			get { return mRotationAnchor; }
			set
			{
				mRotationAnchor = value;
				OnMatrixChanged(EventArgs.Empty);
			}
		}
	}
}
