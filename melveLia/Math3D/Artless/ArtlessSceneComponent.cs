/*
 * Holds the viewing state of a 3D scene and exposes it as designer-editable properties: a
 * projection frustum, a model transform, a camera location, a second "spy" frustum and camera, and
 * stereo parameters. Most setters compare the new value with the stored one, and only when it
 * differs do they write it and call OnChanged. OnChanged raises Changed unless a BeginInit has not
 * yet been closed by EndInit. The camera objects and any attached matrix modifiers route their own
 * change events into that same OnChanged path, so a listener sees one event for any kind of edit.
 * ProjectionMatrix, CameraMatrix and ModelMatrix each build a matrix from the stored values every
 * time they are read.
 */
namespace melveLia.Math3D.Artless
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;


	/// <summary>
	/// Implementing ISupportInitialize lets designer-generated code wrap its batch of property
	/// assignments in BeginInit/EndInit, so Changed stays silent while the initial values are
	/// loaded.
	/// </summary>
	public class ArtlessSceneComponent : System.ComponentModel.Component, ISupportInitialize
	{
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;

#region camera and viewing volume
		// camera and viewing volume management data
		Frustum	mFrustum = new Frustum(0);
		
		/// <summary>
		/// Returns the live frustum object. Changes made directly through it do not pass through
		/// this component's setters, so they raise no Changed from here.
		/// </summary>
		[Browsable ( false )  ]
		public Frustum Frustum
		{	[DebuggerStepThrough]
			get { return mFrustum; }
		}

		/// <summary>
		/// DefaultValue only tells the designer which value it may skip when serializing. It does
		/// not set mFrustum.Near, whose starting value comes from the Frustum constructor.
		/// </summary>
		[DefaultValue ( typeof ( float), "2.0" ) ]
		[Category ( "Frustum" ) ]
		[Browsable ( true ) ]
		public float Near
		{	[DebuggerStepThrough]
			get { return mFrustum.Near; }
			set 
			{   if ( mFrustum.Near != value )
				{
					mFrustum.Near = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "1000" ) ]
		[Category ( "Frustum" ) ]
		public float Far
		{	[DebuggerStepThrough]
			get { return mFrustum.Far; }
			set
			{
				if ( mFrustum.Far != value )
				{
					mFrustum.Far = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Hidden from designer serialization, so values set through Left, Right, Top and Bottom at
		/// design time are not written into the generated code and will not be restored on reload.
		/// </summary>
		[DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[Category ( "Frustum" ) ]
		public float Left
		{	[DebuggerStepThrough]
			get { return mFrustum.Left; }
			set 
			{
				if ( mFrustum.Left != value )
				{
					mFrustum.Left = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[Category ( "Frustum" ) ]
		public float Right
		{	[DebuggerStepThrough]
			get { return mFrustum.Right; }
			set 
			{
				if ( mFrustum.Right != value )
				{
				mFrustum.Right = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[Category ( "Frustum" ) ]
		public float Top
		{	[DebuggerStepThrough]
			get { return mFrustum.Top; }
			set 
			{
				if ( mFrustum.Top != value )
				{
					mFrustum.Top = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[Category ( "Frustum" ) ]
		public float Bottom
		{	[DebuggerStepThrough]
			get { return mFrustum.Bottom; }
			set 
			{
				if ( mFrustum.Bottom != value )
				{
					mFrustum.Bottom = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[DefaultValue ( typeof ( bool ), "false" ) ]
		[Category ( "Frustum" ) ]
		[Browsable ( true ) ]
		public bool Orthographic
		{	[DebuggerStepThrough]
			get { return mFrustum.Orthographic; }
			set 
			{
				if ( mFrustum.Orthographic != value )
				{
					mFrustum.Orthographic = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[Category ( "Frustum" ) ]
		public float fovy
		{	
			[DebuggerStepThrough]
			get { return mFrustum.Fovy; }
			set 
			{
				if ( mFrustum.Fovy != value )
				{
					// Goes through SetFoY rather than a direct assignment, the same call fovDeg
					// uses after converting to radians. That means this property takes radians.
					mFrustum.SetFoY ( value );
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[DefaultValue ( typeof ( float ), "90" ) ]
		[Category ( "Frustum" ) ]
		[Browsable ( true ) ]
		public float fovDeg
		{	
			[DebuggerStepThrough]
			get { return mFrustum.FovyDeg; }
			set 
			{
				// The comparison is made in degrees against FovyDeg, while the stored value is set
				// in radians below.
				if ( mFrustum.FovyDeg != value )
				{
					// Converts degrees to radians before handing the angle to SetFoY. For example,
					// 90 becomes 90·π/180 ≈ 1.5708, which is the value Init sets.
					mFrustum.SetFoY ( (float) ( value *  System.Math.PI / 180 ) );
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Read-only here: the ratio is taken from the frustum and cannot be changed through this
		/// component.
		/// </summary>
		[Category ( "Frustum" ) ]
		/** the aspect ratio for the frustum; defined as width / height. */
		public float aspect
		{	[DebuggerStepThrough]
			get { return mFrustum.Aspect; }
		}

		/// <summary id="CopyFrustum">
		/// Copies the settings of the given frustum into the frustum of this component.
		/// @param f the frustum from which to copy settings
		/// </summary>
		public void SetFrustum ( Frustum f )
		{
			// Unlike the property setters, this raises Changed unconditionally, even when f holds
			// the same settings as the current frustum.
			mFrustum.Set ( f );
			OnChanged ( EventArgs.Empty );
		}
#endregion

#region model
		float mModelXAngle, mModelYAngle, mModelZAngle;
		float mModelTranslateX, mModelTranslateY, mModelTranslateZ;
		/// <summary>
		/// Scales start at 1 so that, with zero angles and translations, ModelMatrix starts out as
		/// the identity.
		/// </summary>
		float mModelScaleX = 1, mModelScaleY = 1, mModelScaleZ = 1;
		
		/// <summary>
		/// Optional external matrix that ModelMatrix multiplies in last. A null value means no
		/// extra transform.
		/// </summary>
		Matrix4ModifierComponent mExtraModelMatrixModifier;
		Matrix4Order mExtraModelMatrixModifierOrder;

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Model" ) ]
		public float ModelXAngle
		{	
			[DebuggerStepThrough]
			get { return mModelXAngle; }
			set
			{
				if ( mModelXAngle != value )
				{
					mModelXAngle = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Model" ) ]
		public float ModelYAngle
		{	[DebuggerStepThrough]
			get { return mModelYAngle; }
			set
			{
				if ( mModelYAngle != value )
				{
					mModelYAngle = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Model" ) ]
		public float ModelZAngle
		{	[DebuggerStepThrough]
			get { return mModelZAngle; }
			set
			{
				if ( mModelZAngle != value )
				{
					mModelZAngle = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Model" ) ]
		public float ModelTranslateX
		{	[DebuggerStepThrough]
			get { return mModelTranslateX; }
			set
			{
				if ( mModelTranslateX != value )
				{
					mModelTranslateX = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Model" ) ]
		public float ModelTranslateY
		{	[DebuggerStepThrough]
			get { return mModelTranslateY; }
			set
			{
				if ( mModelTranslateY != value )
				{
					mModelTranslateY = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Model" ) ]
		public float ModelTranslateZ
		{	[DebuggerStepThrough]
			get { return mModelTranslateZ; }
			set
			{
				if ( mModelTranslateZ != value ) 
				{
					mModelTranslateZ = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "1" ) ]
		[Category ( "Model" ) ]
		public float ModelScaleX
		{	[DebuggerStepThrough]
			get { return mModelScaleX; }
			set 
			{
				if ( mModelScaleX != value )
				{
					mModelScaleX = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "1" ) ]
		[Category ( "Model" ) ]
		public float ModelScaleY
		{	[DebuggerStepThrough]
			get { return mModelScaleY; }
			set
			{
				if ( mModelScaleY != value )
				{
					mModelScaleY = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "1" ) ]
		[Category ( "Model" ) ]
		public float ModelScaleZ
		{	[DebuggerStepThrough]
			get { return mModelScaleZ; }
			set 
			{
				if ( mModelScaleZ != value ) 
				{
					mModelScaleZ = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Category ( "Model" ) ]
		[Browsable ( true ) ]
		[DefaultValue ( typeof ( Matrix4ModifierComponent ), "null" ) ]
		public Matrix4ModifierComponent ExtraModelMatrixModifier
		{
			[DebuggerStepThrough]
			get { return mExtraModelMatrixModifier; }
			set 
			{
				if ( mExtraModelMatrixModifier != value )
				{
					// The handler is detached from the old modifier before the swap, so a replaced
					// modifier stops triggering Changed on this component. Null is accepted both
					// before and after the swap.
					if ( mExtraModelMatrixModifier != null )
					{
						mExtraModelMatrixModifier.MatrixChanged -= new EventHandler ( mExtraModelMatrixModifier_MatrixChanged );
					}
					mExtraModelMatrixModifier = value;
					if ( mExtraModelMatrixModifier != null )
					{
						mExtraModelMatrixModifier.MatrixChanged += new EventHandler ( mExtraModelMatrixModifier_MatrixChanged );
					}
					// Changed fires on the swap itself, because ModelMatrix now yields a different
					// result.
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Forwards the modifier's matrix change as this component's Changed with empty arguments,
		/// because ModelMatrix depends on that matrix.
		/// </summary>
		void mExtraModelMatrixModifier_MatrixChanged(object sender, EventArgs e)
		{
			OnChanged ( EventArgs.Empty );
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( Matrix4Order ), "Append" ) ]
		[Category ( "Model" ) ]
		public Matrix4Order ExtraModelMatrixModifierOrder
		{
			[DebuggerStepThrough]
			get { return mExtraModelMatrixModifierOrder; }
			set
			{
				if ( mExtraModelMatrixModifierOrder != value )
				{
					mExtraModelMatrixModifierOrder = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}
#endregion

#region camera
		// camera location management
		CameraLocation mCamera = new CameraLocation ();

		[Browsable ( false ) ]
		public CameraLocation Camera
		{
			[DebuggerStepThrough]
			get { return mCamera; }
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Camera" ) ]
		public float CameraXAngle
		{	[DebuggerStepThrough]
			get { return mCamera.XAxisAngle; }
			// Camera setters neither compare values nor call OnChanged. Changed arrives only if
			// CameraLocation raises PropertyChanged, which Init subscribes to.
			set { mCamera.XAxisAngle = value; }
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Camera" ) ]
		public float CameraYAngle
		{	[DebuggerStepThrough]
			get { return mCamera.YAxisAngle; }
			set { mCamera.YAxisAngle = value; }
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Camera" ) ]
		public float CameraZAngle
		{	[DebuggerStepThrough]
			get { return mCamera.ZAxisAngle; }
			set { mCamera.ZAxisAngle = value; }
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Camera" ) ]
		public float CameraLocationX
		{	[DebuggerStepThrough]
			get { return mCamera.XLocation; }
			set { mCamera.XLocation = value; }
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Camera" ) ]
		public float CameraLocationY
		{	[DebuggerStepThrough]
			get { return mCamera.YLocation; }
			set { mCamera.YLocation = value; }
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( float), "0" ) ]
		[Category ( "Camera" ) ]
		public float CameraLocationZ
		{	[DebuggerStepThrough]
			get { return mCamera.ZLocation; }
			set { mCamera.ZLocation = value; }
		}

		[Category ( "Camera" ) ]
		[Browsable ( true ) ]
		[DefaultValue ( typeof ( Matrix4ModifierComponent ), "null" ) ]
		public Matrix4ModifierComponent ExtraCameraMatrixModifier
		{
			[DebuggerStepThrough]
			get { return mExtraCameraMatrixModifier; }
			set 
			{
				if ( mExtraCameraMatrixModifier != value )
				{
					// Same detach-then-attach sequence as ExtraModelMatrixModifier, here feeding
					// CameraMatrix.
					if ( mExtraCameraMatrixModifier != null )
					{
						mExtraCameraMatrixModifier.MatrixChanged -= new EventHandler ( mExtraCameraMatrixModifier_MatrixChanged );
					}
					mExtraCameraMatrixModifier = value;
					if ( mExtraCameraMatrixModifier != null )
					{
						mExtraCameraMatrixModifier.MatrixChanged += new EventHandler ( mExtraCameraMatrixModifier_MatrixChanged );
					}
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		Matrix4ModifierComponent mExtraCameraMatrixModifier;

		Matrix4Order mExtraCameraMatrixModifierOrder;

		/// <summary>
		/// Forwards the camera modifier's matrix change to Changed, since CameraMatrix reads that
		/// matrix.
		/// </summary>
		void mExtraCameraMatrixModifier_MatrixChanged(object sender, EventArgs e)
		{
			OnChanged ( EventArgs.Empty );
		}

		[Browsable ( true ) ]
		[DefaultValue ( typeof ( Matrix4Order ), "Append" ) ]
		[Category ( "Camera" ) ]
		public Matrix4Order ExtraCameraMatrixModifierOrder
		{
			[DebuggerStepThrough]
			get { return mExtraCameraMatrixModifierOrder; }
			set
			{
				if ( mExtraCameraMatrixModifierOrder != value )
				{
					mExtraCameraMatrixModifierOrder = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}
#endregion
		
#region spy frustum
		/// <summary>
		/// No change events are subscribed for this frustum, so editing it never raises Changed
		/// from this component. Init only sets it to perspective.
		/// </summary>
		Frustum mSpyFrustum = new Frustum(0);

		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[Browsable ( false ) ]
		[Category ( "Spy" ) ]
		public Frustum SpyFrustum
		{	[DebuggerStepThrough]
			get { return mSpyFrustum; }
		}

		// spy location management
		CameraLocation mSpyCamera = new CameraLocation ();

		/// <summary>
		/// Exposed as an expandable object so the property grid edits its members in place. Its
		/// PropertyChanged is hooked in Init to the same handler as the main camera.
		/// </summary>
		[Browsable ( true ) ]
		[Category ( "Spy" ) ]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public CameraLocation SpyCamera
		{	[DebuggerStepThrough]
			get { return mSpyCamera ; }
		}
#endregion

#region visual stuff
		/// <summary>
		/// Stereo parameters are only stored here and announced through Changed; none of the matrix
		/// properties in this class use them.
		/// </summary>
		float mEyeSeparation	= 0.1f;
		float mFocalLength = 8.0f;

		[Category ( "Stereoscopic" ) ]
		[DefaultValue ( typeof ( float ), "0.1" ) ]
		[Browsable ( true ) ]
		public float EyeSeparation
		{	[DebuggerStepThrough]
			get { return mEyeSeparation; }
			set 
			{
				if ( mEyeSeparation != value )
				{
					mEyeSeparation = value;
					OnChanged ( EventArgs.Empty );
				}
			}
		}

		[Category ( "Stereoscopic" ) ]
		[DefaultValue ( typeof ( float ), "8.0" ) ]
		[Browsable ( true ) ]
		public float FocalLength
		{	[DebuggerStepThrough]
			get { return mFocalLength; }
			set 
			{
				if ( mFocalLength != value ) 
				{
					mFocalLength = value; 
					OnChanged ( EventArgs.Empty );
				}
			}
		}

#endregion

		/// <summary>
		/// InitializeComponent must run before Init, and Init must run in every constructor, or the
		/// camera change events are never hooked.
		/// </summary>
		public ArtlessSceneComponent ()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Adding the component to the container makes the container dispose it. Passing a null
		/// container throws before any initialization runs.
		/// </summary>
		public ArtlessSceneComponent ( IContainer container )
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add ( this );

			InitializeComponent();
			Init();
		}

		void Init()
		{
			// The spy camera starts 30 units along Z, so it views the scene from a separate
			// position by default.
			mSpyFrustum.Orthographic = false;
			mSpyCamera.ZLocation = 30;

			mFrustum.Orthographic = false;
			// π/2 radians is 90 degrees, matching the fovDeg DefaultValue of 90, so a freshly
			// created component is not serialized with an explicit field of view.
			mFrustum.SetFoY ( (float) (System.Math.PI / 2 ));

			// Both cameras share one handler that passes their EventArgs through unchanged, so
			// Changed does not say which camera moved.
			mCamera.PropertyChanged += new EventHandler(mCamera_PropertyChanged);
			mSpyCamera.PropertyChanged += new EventHandler(mCamera_PropertyChanged);
		}

		void mCamera_PropertyChanged(object sender, EventArgs e)
		{
			OnChanged ( e );
		}

		public void BeginInit ()
		{
			// A plain flag rather than a counter: after nested BeginInit calls, the first EndInit
			// re-enables events.
			Initializing = true;
		}
	
		public void EndInit ()
		{
			// No Changed event is raised here, so listeners are not told about values assigned
			// during initialization and must read the state themselves afterwards.
			Initializing = false;
		}

		bool Initializing = false;

		public event EventHandler Changed;

		/// <summary>
		/// Raises the Changed event.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		public virtual void OnChanged(EventArgs e)
		{
			// While Initializing is true every change notification is dropped. With no subscribers
			// nothing is raised.
			if (!Initializing)
				if ( Changed != null) 
					Changed(this, e); //Raises the event
		}


		/*! \brief Returns a copy of the 4x4 projection matrix corresponding to
		* the current Frustum information.
		* @brief Returns a copy of the 4x4 projection matrix corresponding to
		* the current Frustum information.
		* @return a new object containing the 4x4 projection matrix.
		*/
		[Browsable ( false ) ]
		public Matrix4 ProjectionMatrix
		{	[DebuggerStepThrough]
			get { return mFrustum.ProjectionMatrix(); }
		}

		[Browsable ( false ) ]
		public melveLia.Math3D.Matrix4 CameraMatrix
		{
			[DebuggerStepThrough]
			get 
			{
				// Starts from the camera location's matrix, then optionally combines the extra
				// modifier using the chosen order.
				Matrix4 i = mCamera.GetMatrix ();
				if ( ExtraCameraMatrixModifier != null ) 
				{
					i.Multiply ( ExtraCameraMatrixModifier.Matrix, ExtraCameraMatrixModifierOrder );
				}
				return i;
			}
		}

		[Browsable ( false ) ]
		public Matrix4 ModelMatrix
		{	
			get 
			{
				// A new matrix is built on each read, so callers may modify the result freely;
				// later property edits will not show up in a matrix already returned.
				Matrix4 m = new Matrix4 ();

				m.SetIdentity();
				// Scale, translation, then X, Y and Z rotations are applied in this fixed
				// sequence. Reordering them changes the resulting transform, because matrix
				// products do not commute.
				m.Scale (ModelScaleX, ModelScaleY, ModelScaleZ, Matrix4Order.Append);
				m.Translate (ModelTranslateX, ModelTranslateY, ModelTranslateZ, Matrix4Order.Append);
				m.RotationX ( ModelXAngle );
				m.RotationY ( ModelYAngle );
				m.RotationZ ( ModelZAngle );

				if ( ExtraModelMatrixModifier != null ) 
				{
					// The extra modifier is applied last, after all built-in model transforms, in
					// the order set by ExtraModelMatrixModifierOrder.
					m.Multiply ( ExtraModelMatrixModifier.Matrix, ExtraModelMatrixModifierOrder );
				}

				return m;
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal, not from a finalizer. The
			// base call runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
