using melveLia.Math3D;

namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// Abstract access to a shader effect. Constants and textures are set by their name in the HLSL
	/// effect, and each setter reports success as a bool. The Point3D overload of SetVector passes
	/// w = 1.
	/// </summary>
	public abstract class ArtlessEffect
		{
		public abstract void Validate();
		/// <summary>
		/// Setzt eine Matrix-Konstante im Effekt.
		/// </summary>
		/// <param name="name">Das Matrix-Konstantenname im HLSL-Effect.</param>
		/// <param name="m">Die gewünschte Matrix.</param>
		/// <returns><B>True</B>, wenn die erfolgreich ausgeführt wurde, sonst <B>false</B>.</returns>
		public abstract bool SetMatrix(string name, Matrix4 m);

		/// <summary>
		/// Setzt eine Wert-Konstante im Effekt.
		/// </summary>
		/// <param name="name">Das Wert-Konstantenname im HLSL-Effect.</param>
		/// <param name="s">Der gewünschte Wert.</param>
		/// <returns><B>True</B>, wenn die erfolgreich ausgeführt wurde, sonst <B>false</B>.</returns>
		public abstract bool SetScalar(string name, float s);

		/// <summary>
		/// Setzt eine Wert-Konstante im Effekt.
		/// </summary>
		/// <param name="name">Das Wert-Konstantenname im HLSL-Effect.</param>
		/// <param name="v">Der gewünschte Wert.</param>
		/// <returns><B>True</B>, wenn die erfolgreich ausgeführt wurde, sonst <B>false</B>.</returns>
		public bool SetVector(string name, Point3D v) { return SetVector(name, new Point4D(v, 1.0f)); }

		/// <summary>
		/// Setzt eine Wert-Konstante im Effekt.
		/// </summary>
		/// <param name="name">Das Wert-Konstantenname im HLSL-Effect.</param>
		/// <param name="v">Der gewünschte Wert.</param>
		/// <returns><B>True</B>, wenn die erfolgreich ausgeführt wurde, sonst <B>false</B>.</returns>
		public abstract bool SetVector(string name, Point4D v);

		/// <summary>
		/// Setzt eine Texturzuweisung im Effekt.
		/// </summary>
		/// <param name="name">Das Texturzuweisungsname im HLSL-Effect.</param>
		/// <param name="fileName">Der gewünschte Dateiname der Texture.</param>
		/// <returns><B>True</B>, wenn die erfolgreich ausgeführt wurde, sonst <B>false</B>.</returns>
		public abstract bool SetTextureFile(string name, string fileName);

		/// <summary>
		/// Bind and Update do nothing by default, so a subclass overrides only the hooks it needs.
		/// </summary>
		public virtual void Bind(object view) { }

		public virtual void Update() { }
		}
	}
