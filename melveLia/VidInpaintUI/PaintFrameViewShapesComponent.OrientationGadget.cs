/*
 * Puts an on-screen editing box around a layer's shapes, with eight resize knobs, four edge lines,
 * a rotation circle and a label, and turns pointer drags, size steps and rotation steps into
 * changes of the layer orientation. It also holds the gadget collection, several event-argument
 * classes and the enums that tie knobs, display rules, record modes and edit modes together.
 * UpdateShapes runs the refresh in a fixed order: shape bobs, then shape bounds, then knob layout,
 * then visibility. That order matters because LayoutKnobs reads ShapeBounds and UpdateVisibility
 * reads the VisisbleOnDisplay flag that LayoutKnobs sets. Each edit method re-centres the
 * orientation on the shape bounds before editing and lays the knobs out again afterwards.
 */
using melveLia.VidInpaintServive;
using System;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using melveLia.Math3D;
using melveLia.MediaClrTimeBase;
using static melveLia.VidInpaintUI.PaintFrameViewBobsComponent;

namespace melveLia.VidInpaintUI
{
	public partial class PaintFrameViewShapesComponent : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		#region LayerOrientationGadget

		public partial class LayerOrientationGadget : GadgetBase
		{
			/// <summary>
			/// Sets cursors, dot sizes and priorities for every bob and gives each one a
			/// GadgetKnobID tag, which DragKnob later switches on. Corner knobs and the rotation
			/// circle get priority 2, edge knobs 1 and the body 0. The four lines carry the Body
			/// ID, and the body starts hidden until UpdateVisibility shows it.
			/// </summary>
			public LayerOrientationGadget()
			{
				VisisbleOnDisplay = true;
				EditBobs.Priority = 1f;
				Body.Cursor = Cursors.SizeAll;
				RotationCircle.Cursor = Cursors.Hand;
				KnobLT.Cursor = Cursors.SizeNWSE;
				KnobRT.Cursor = Cursors.SizeNESW;
				KnobLB.Cursor = Cursors.SizeNESW;
				KnobRB.Cursor = Cursors.SizeNWSE;
				KnobL.Cursor = Cursors.SizeWE;
				KnobR.Cursor = Cursors.SizeWE;
				KnobT.Cursor = Cursors.SizeNS;
				KnobB.Cursor = Cursors.SizeNS;
				LineL.Enabled = false;
				LineR.Enabled = false;
				LineT.Enabled = false;
				LineB.Enabled = false;
				LineL.DotSize = 2f;
				LineR.DotSize = 2f;
				LineT.DotSize = 2f;
				LineB.DotSize = 2f;
				KnobLT.DotSize = 5f;
				KnobRT.DotSize = 5f;
				KnobRB.DotSize = 5f;
				KnobLB.DotSize = 5f;
				KnobL.DotSize = 5f;
				KnobR.DotSize = 5f;
				KnobT.DotSize = 5f;
				KnobB.DotSize = 5f;
				Body.Visible = false;
				Body.Tag = new GadgetKnobID(this, KnobID.Body);
				KnobLT.Tag = new GadgetKnobID(this, KnobID.LT);
				KnobRT.Tag = new GadgetKnobID(this, KnobID.RT);
				KnobRB.Tag = new GadgetKnobID(this, KnobID.RB);
				KnobLB.Tag = new GadgetKnobID(this, KnobID.LB);
				KnobL.Tag = new GadgetKnobID(this, KnobID.L);
				KnobR.Tag = new GadgetKnobID(this, KnobID.R);
				KnobT.Tag = new GadgetKnobID(this, KnobID.T);
				KnobB.Tag = new GadgetKnobID(this, KnobID.B);
				LineL.Tag = new GadgetKnobID(this, KnobID.Body);
				LineR.Tag = new GadgetKnobID(this, KnobID.Body);
				LineT.Tag = new GadgetKnobID(this, KnobID.Body);
				LineB.Tag = new GadgetKnobID(this, KnobID.Body);
				RotationCircle.Tag = new GadgetKnobID(this, KnobID.Rotate);
				RotationCircle.DisabledIfNotMarked = true;
				EditHelpCircle.Enabled = false;
				EditHelpCircle.SimpleView = true;
				Body.Priority = 0f;
				RotationCircle.Priority = 2f;
				KnobLT.Priority = 2f;
				KnobRT.Priority = 2f;
				KnobRB.Priority = 2f;
				KnobLB.Priority = 2f;
				KnobL.Priority = 1f;
				KnobR.Priority = 1f;
				KnobT.Priority = 1f;
				KnobB.Priority = 1f;
				// The contour polygon is built on the same Orientation object as the gadget.
				// UpdateShapeBobs later fills in its points, colour and dash style from the first
				// shape.
				ShapeContour = new PolygonShapeBob(Orientation)
				{
					Enabled = false,
					FillColor = Color.Transparent,
					ContourColor = Color.Blue,
				};
				// All parts go into EditBobs; only here is EditHelpCircle left out, because
				// UpdateShapeBobs adds it to ShapeBobs in record mode.
				EditBobs.Add(LineL);
				EditBobs.Add(LineR);
				EditBobs.Add(LineT);
				EditBobs.Add(LineB);
				EditBobs.Add(RotationCircle);
				EditBobs.Add(KnobLT);
				EditBobs.Add(KnobRT);
				EditBobs.Add(KnobRB);
				EditBobs.Add(KnobLB);
				EditBobs.Add(KnobL);
				EditBobs.Add(KnobR);
				EditBobs.Add(KnobT);
				EditBobs.Add(KnobB);
				EditBobs.Add(Body);
				EditBobs.Add(ShapeContour);
				EditBobs.Add(TextBob);
			}

			/// <summary>
			/// Clears the gadget tag and each bob's GadgetKnobID tag, which all point back to this
			/// gadget.
			/// </summary>
			public override void Dispose()
			{
				Tag = null;
				RotationCircle.Tag = null;
				KnobLT.Tag = null;
				KnobRT.Tag = null;
				KnobRB.Tag = null;
				KnobLB.Tag = null;
				KnobL.Tag = null;
				KnobR.Tag = null;
				KnobT.Tag = null;
				KnobB.Tag = null;
				LineL.Tag = null;
				LineR.Tag = null;
				LineT.Tag = null;
				LineB.Tag = null;
				Body.Tag = null;
			}

			readonly KnobBob KnobLT = new KnobBob();
			readonly KnobBob KnobRT = new KnobBob();
			readonly KnobBob KnobRB = new KnobBob();
			readonly KnobBob KnobLB = new KnobBob();
			readonly KnobBob KnobL = new KnobBob();
			readonly KnobBob KnobR = new KnobBob();
			readonly KnobBob KnobT = new KnobBob();
			readonly KnobBob KnobB = new KnobBob();
			readonly LineBob LineL = new LineBob();
			readonly LineBob LineR = new LineBob();
			readonly LineBob LineT = new LineBob();
			readonly LineBob LineB = new LineBob();
			readonly RotationCircleBob RotationCircle = new RotationCircleBob();
			readonly RotationCircleBob EditHelpCircle = new RotationCircleBob();
			readonly RectangleBob Body = new RectangleBob();
			readonly TextBob TextBob = new TextBob();
			/// <summary>
			/// Holds the shapes this gadget edits. UpdateShapeBobs turns them into bobs and
			/// UpdateShapeBounds measures them.
			/// </summary>
			readonly ShapeCollection mShapes = new ShapeCollection();

			internal BobCollection mEditBobs = new BobCollection();
			internal BobCollection mShapeBobs = new BobCollection();
			internal BobCollection mExtraBobs = new BobCollection();

			/// <summary>
			/// This is a placeholder box; LayoutKnobs replaces it with the padded, transformed
			/// shape bounds on every layout.
			/// </summary>
			RectangleF mGadgetBounds = new RectangleF(-0.2f, -0.2f, 0.3f, 0.3f);
			// The shape's own colour, kept apart from the contour's, which UpdateShapeBobs makes gold
			// when selected and gives less alpha. The getter gives the contour's colour as shown.
			Color mShapeColor = Color.Blue;

			public override Color ShapeColor
			{
				get { return ShapeContour.ContourColor; }
				set
				{
					if (mShapeColor != value)
					{
						mShapeColor = value;
						UpdateShapeBobs();
					}
				}
			}

			public override ShapeCollection Shapes
			{
				get { return mShapes; }
			}

			public override BobCollection ExtraBobs
			{
				get { return mExtraBobs; }
			}

			bool mEncloseBoxVisible = true;
			/// <summary>
			/// Each of these mode setters refreshes the display only when the value really changes,
			/// so setting the same value again costs nothing.
			/// </summary>
			public override bool EncloseBoxVisible
			{
				get { return mEncloseBoxVisible; }
				set
				{
					if (mEncloseBoxVisible != value)
					{
						mEncloseBoxVisible = value;
						UpdateVisibility();
					}
				}
			}

			public override bool RecordMode
			{
				get { return mRecordMode; }
				set
				{
					if (mRecordMode != value)
					{
						mRecordMode = value;
						UpdateShapeBobs();
					}
				}
			}

			public override bool TeachInMode
			{
				get { return mTeachInMode; }
				set
				{
					if (mTeachInMode != value)
					{
						mTeachInMode = value;
						UpdateShapeBobs();
					}
				}
			}

			/// <summary>
			/// Taping changes both the drawn shapes and which handles show, so both refresh passes
			/// run.
			/// </summary>
			public override bool Taped
			{
				get { return mTaped; }
				set
				{
					if (mTaped != value)
					{
						mTaped = value;
						UpdateShapeBobs();
						UpdateVisibility();
					}
				}
			}

			public override RectangleF GadgetBounds
			{
				get { return mGadgetBounds; }
			}

			public override BobCollection EditBobs
			{
				get { return mEditBobs; }
			}

			public override BobCollection ShapeBobs
			{
				get { return mShapeBobs; }
			}

			/// <summary>
			/// Moves the orientation centre to the middle of ShapeBounds, so later scaling and
			/// rotation pivot on the shapes. For example, bounds (0,0,4,2) give the centre (2,1).
			/// The transformer argument is not read here.
			/// </summary>
			void CorrectOrientationCenter(OrientationTransformer lo)
			{
				Point2D newCenter = new Point2D(
					ShapeBounds.Left + ShapeBounds.Width / 2f,
					ShapeBounds.Top + ShapeBounds.Height / 2f);
				MaskLayerMath.ChangeOrientationCenter(Orientation, newCenter.X, newCenter.Y);
			}

			/// <summary>
			/// ShapeBounds must be fresh before LayoutKnobs uses it, and LayoutKnobs must run
			/// before UpdateVisibility reads the on-display flag.
			/// </summary>
			public override void UpdateShapes(OrientationTransformer lo, PointF unitPixel)
			{
				UpdateShapeBobs();
				UpdateShapeBounds();
				LayoutKnobs(lo, unitPixel);
				UpdateVisibility();
			}

			/// <summary>
			/// Copies each orientation component that differs and returns true if at least one
			/// changed, so the caller can skip a redraw when nothing changed.
			/// </summary>
			public override bool SetOrientation(LayerOrientation lo)
			{
				bool result = false;
				if (Orientation.Translate != lo.Translate)
				{ result = true; Orientation.Translate = lo.Translate; }
				if (Orientation.Depth != lo.Depth)
				{ result = true; Orientation.Depth = lo.Depth; }
				if (Orientation.Center != lo.Center)
				{ result = true; Orientation.Center = lo.Center; }
				if (Orientation.Scale != lo.Scale)
				{ result = true; Orientation.Scale = lo.Scale; }
				if (Orientation.Rotation != lo.Rotation)
				{ result = true; Orientation.Rotation = lo.Rotation; }
				return result;
			}

			internal void UpdateShapeBounds()
			{
				ShapeBounds = Shapes.GetBounds();
			}

			/// <summary>
			/// Rebuilds ShapeBobs from scratch: one bob per shape, built with the current style
			/// flags, plus the help circle when the style's record mode is nonzero. Alpha is 255
			/// when selected and 180 when not, and half-invisible takes off 80, giving 175 or 100.
			/// A selected gadget draws gold.
			/// </summary>
			internal void UpdateShapeBobs()
			{
				ExtraStyle style = Style;
				Color shapeColor = mShapeColor;

				style.GrayMode = Gray;
				style.InvisibleMode = HalfInvisible;
				style.Selected = Selected;

				ShapeBobs.Clear();
				foreach (Shape shape in Shapes)
				{
					ShapeBobs.Add(shape.CreateBob(Orientation, style));
				}
				if (style.RecordMode != 0)
				{
					ShapeBobs.Add(EditHelpCircle);
				}
				int colorAlpha = 255;
				if (!Selected)
				{
					colorAlpha = 180;
				}
				if (HalfInvisible)
				{
					colorAlpha -= 80;
				}
				if (Selected)
				{
					shapeColor = Color.Gold;
				}
				// Half-invisible gadgets use a dotted contour; all others use a dashed one.
				ShapeContour.ContourDashStyle = HalfInvisible
					? System.Drawing.Drawing2D.DashStyle.Dot : System.Drawing.Drawing2D.DashStyle.Dash;
				ShapeContour.ContourColor = Color.FromArgb(colorAlpha, shapeColor);
				// The points are reset first so that an empty collection leaves no stale outline;
				// only the first shape drives the contour.
				ShapeContour.Points = null;
				ShapeContour.BoldSize = 0f;
				if (Shapes.Count > 0)
				{
					ShapeContour.Points = Shapes[0].GetPoints();
					ShapeContour.BoldSize = Shapes[0].BoldSize;
				}
			}

			/// <summary>
			/// Lays out every handle in transformed space. unitSize is 16 pixels in world units.
			/// The transformed shape corners give the inner box, and the gadget box adds unitSize
			/// on each side. For example, unitPixel 0.01 gives a unitSize of 0.16, so a 1×1 inner
			/// box becomes a 1.32×1.32 box starting 0.16 up and to the left.
			/// </summary>
			public override void LayoutKnobs(OrientationTransformer lo, PointF unitPixel)
			{
				Point2D unitSize = new Point2D(unitPixel.X * 16f, unitPixel.Y * 16f);

				VisisbleOnDisplay = lo.CheckVisible(Orientation);

				RectangleF r0 = ShapeBounds;
				Point2D[] points = r0.CornerPoints();
				lo.TransformPoints(Orientation, points);
				GadgetInnerBounds = M2DUtil.GetBoundingRectangleF(points);
				mGadgetBounds = new RectangleF(
					GadgetInnerBounds.X - unitSize.X,
					GadgetInnerBounds.Y - unitSize.Y,
					GadgetInnerBounds.Width + unitSize.X * 2f,
					GadgetInnerBounds.Height + unitSize.Y * 2f);

				float newGadgetCenterX = GadgetBounds.Left + GadgetBounds.Width / 2f;
				float newGadgetCenterY = GadgetBounds.Top + GadgetBounds.Height / 2f;
				Body.WorldRect = GadgetBounds;
				RotationCircle.WorldPosition = new PointF(newGadgetCenterX, newGadgetCenterY);
				RotationCircle.BorderSize = unitSize.Length * 0.5f;
				// The radius is half the inner box diagonal plus two unit lengths. For example, a
				// 3×4 inner box has a diagonal of 5, giving 2.5 + 2·|unitSize|, so the circle
				// clears the corners.
				RotationCircle.Radius = Point2D.From(GadgetInnerBounds.Size).Length * 0.5f + unitSize.Length * 2f;
				RotationCircle.AngleRad = Orientation.ZAngle;
				// The help circle mirrors the rotation circle exactly, so in record mode it
				// outlines the same place.
				EditHelpCircle.WorldPosition = RotationCircle.WorldPosition;
				EditHelpCircle.BorderSize = RotationCircle.BorderSize;
				EditHelpCircle.Radius = RotationCircle.Radius;
				EditHelpCircle.AngleRad = RotationCircle.AngleRad;
				KnobLT.WorldPosition = new PointF(GadgetBounds.Left, GadgetBounds.Top);
				KnobRT.WorldPosition = new PointF(GadgetBounds.Right, GadgetBounds.Top);
				KnobRB.WorldPosition = new PointF(GadgetBounds.Right, GadgetBounds.Bottom);
				KnobLB.WorldPosition = new PointF(GadgetBounds.Left, GadgetBounds.Bottom);
				KnobL.WorldPosition = new PointF(GadgetBounds.Left, newGadgetCenterY);
				KnobR.WorldPosition = new PointF(GadgetBounds.Right, newGadgetCenterY);
				KnobT.WorldPosition = new PointF(newGadgetCenterX, GadgetBounds.Top);
				KnobB.WorldPosition = new PointF(newGadgetCenterX, GadgetBounds.Bottom);
				TextBob.WorldPosition = KnobLT.WorldPosition;
				// The edge lines run between the corner knob positions set just above, so they
				// must be assigned after the knobs.
				LineL.WorldPosition0 = KnobLT.WorldPosition;
				LineL.WorldPosition1 = KnobLB.WorldPosition;
				LineR.WorldPosition0 = KnobRT.WorldPosition;
				LineR.WorldPosition1 = KnobRB.WorldPosition;
				LineT.WorldPosition0 = KnobLT.WorldPosition;
				LineT.WorldPosition1 = KnobRT.WorldPosition;
				LineB.WorldPosition0 = KnobLB.WorldPosition;
				LineB.WorldPosition1 = KnobRB.WorldPosition;
			}

			/// <summary>
			/// Turns a drag of one handle into a translate, resize or rotate edit, measured from a
			/// neutral start: zero translate, unit size and the current angle. A locked gadget
			/// refuses the edit. The edit goes to lo.EditLayerOrientation, and the knobs are laid
			/// out again only if that call reports a change.
			/// </summary>
			public override bool DragKnob(
					OrientationTransformer lo,
					KnobID id, PointF unitPixel, PointF lastLocation, PointF newLocation, bool cursorMode)
			{
				if (Locked)
				{
					return false;
				}
				Point2D newPoint = newLocation;
				Point2D startPoint = lastLocation;
				Point2D deltaPoint = newPoint - startPoint;
				float startAngle = Orientation.ZAngle;
				float newAngle = startAngle;
				Point2D newTranslate = Point2D.Origin;
				Point2D startTranslate = newTranslate;
				Point2D newSize = Point2D.From(1f, 1f);
				Point2D startSize = newSize;
				Point2D transformCorner = new Point2D(0f, 0f);
				// Holding Alt makes a resize grow symmetrically about the centre instead of
				// keeping the opposite side fixed.
				bool moveMutipleWay = (Control.ModifierKeys & Keys.Alt) != 0;

				CorrectOrientationCenter(lo);
				// A taped gadget can only be moved, so any handle acts as the body.
				if (Taped)
				{
					id = KnobID.Body;
				}
				switch (id)
				{
					// transformCorner holds the sign of growth on each axis for the dragged
					// handle; a zero component means that axis is not resized.
					case KnobID.LT: transformCorner = new Point2D(-1f, -1f); break;
					case KnobID.RT: transformCorner = new Point2D(+1f, -1f); break;
					case KnobID.RB: transformCorner = new Point2D(+1f, +1f); break;
					case KnobID.LB: transformCorner = new Point2D(-1f, +1f); break;
					case KnobID.Body: newTranslate += deltaPoint; break;
					case KnobID.L: transformCorner = new Point2D(-1f, 0f); break;
					case KnobID.R: transformCorner = new Point2D(+1f, 0f); break;
					case KnobID.T: transformCorner = new Point2D(0f, -1f); break;
					case KnobID.B: transformCorner = new Point2D(0f, +1f); break;
					case KnobID.Rotate:
						// In cursor mode each call turns by π/500. The step is negative only when
						// both components of newLocation are negative; otherwise it is positive.
						if (cursorMode)
						{
							newAngle += ((float)Math.PI / 500f) *
								((newLocation.X < 0f) && (newLocation.Y < 0f) ? -1 : 1);
						}
						else
						{
							// Otherwise the angle added is the angle between the start and new
							// pointer directions, both measured from the circle's centre.
							Point2D pos = RotationCircle.WorldPosition;
							newAngle += Point2D.AngleOf(
								(startPoint - pos).Normalized, (newPoint - pos).Normalized);
						}
						break;
				}
				if ((transformCorner.X != 0f) || (transformCorner.Y != 0f))
				{
					// In resize mode startSize is the real transformed size of the shape bounds,
					// not 1, so deltaPoint adds to it in the same units.
					float minSize = 1e-9f;
					Point2D[] boundCornerPoints = new Point2D[]
					{
						ShapeBounds.Location,
						ShapeBounds.Location + ShapeBounds.Size
					};

					lo.TransformPoints(Orientation, boundCornerPoints);
					startSize = new Point2D(
						Math.Max(boundCornerPoints[1].X, boundCornerPoints[0].X) -
							Math.Min(boundCornerPoints[1].X, boundCornerPoints[0].X),
						Math.Max(boundCornerPoints[1].Y, boundCornerPoints[0].Y) -
							Math.Min(boundCornerPoints[1].Y, boundCornerPoints[0].Y));
					// The tiny floor keeps a flat shape from giving a zero start size on either
					// axis.
					startSize.X = Math.Max(minSize, startSize.X);
					startSize.Y = Math.Max(minSize, startSize.Y);
					if (moveMutipleWay)
					{
						// With Alt, the opposite side moves the other way as far as the dragged
						// one: the doubled factor. Without Alt, the size grows by the drag and the
						// half-delta translate below keeps the opposite side fixed. For example,
						// dragging the right knob by +10 with a start width of 100 gives a new
						// width of 110 and shifts the centre by +5.
						transformCorner *= 2f;
					}
					// For example, dragging the LT corner by (-10,-10) with corner (-1,-1) adds
					// (10,10) to the size. Without Alt, it shifts the centre by (-5,-5), so the RB
					// corner stays where it was.
					newSize = startSize + deltaPoint * transformCorner;
					if (!moveMutipleWay)
					{
						newTranslate.X += deltaPoint.X * Math.Abs(transformCorner.X) * 0.5f;
						newTranslate.Y += deltaPoint.Y * Math.Abs(transformCorner.Y) * 0.5f;
					}
				}
				// All three edits go into one parameter set; components that did not change have
				// equal start and new values.
				LayerOrientationEditParams oep = new LayerOrientationEditParams();

				oep.SetTranslate(startTranslate, newTranslate);
				oep.SetSize(startSize, newSize);
				oep.SetAngleZ(startAngle, newAngle);
				bool result = lo.EditLayerOrientation(Orientation, oep);
				if (result)
				{
					LayoutKnobs(lo, unitPixel);
				}
				return result;
			}

			/// <summary>
			/// Applies a keyboard or wheel style resize as factors relative to 1. In alternate edit
			/// mode, equal X and Y values scale depth instead. For example, delta (1.1,1.1) moves
			/// depth from 1 to 1.1, while (1.1,1.0) scales only X and ignores the Z axis. It
			/// returns true whatever the edit call reports.
			/// </summary>
			public override bool ModifySize(
					OrientationTransformer lo,
					PointF unitPixel,
					PointF delta)
			{
				if (Locked)
				{
					return false;
				}
				CorrectOrientationCenter(lo);
				LayerOrientationEditParams oep = new LayerOrientationEditParams();

				if (lo.AlternateEditMode && (delta.X == delta.Y))
				{
					oep.StartDepth = 1f;
					oep.NewDepth = delta.X;
				}
				else
				{
					oep.IgnoreShapeZAxis = true;
					oep.StartSize = new Point2D(1f, 1f);
					oep.NewSize = new Point2D(delta.X, delta.Y);
				}
				lo.EditLayerOrientation(Orientation, oep);
				LayoutKnobs(lo, unitPixel);
				return true;
			}

			/// <summary>
			/// Adds delta straight to the Z angle after re-centring, so the rotation turns about
			/// the middle of the shapes.
			/// </summary>
			public override bool ModifyRotate(
					OrientationTransformer lo,
					PointF unitPixel,
					float delta)
			{
				if (Locked)
				{
					return false;
				}
				CorrectOrientationCenter(lo);
				Orientation.ZAngle += delta;
				LayoutKnobs(lo, unitPixel);
				return true;
			}

			/// <summary>
			/// Builds the label from Classification and appends a truncated percentage when
			/// Probability is positive. For example, "car" with 0.875 gives "car (87%)". An empty
			/// classification clears the label.
			/// </summary>
			public override void UpdateText()
			{
				if (string.IsNullOrEmpty(Classification))
				{
					TextBob.Text = "";
				}
				else
				{
					string result = Classification;
					if (Probability > 0f)
					{
						result = result + string.Format(" ({0}%)", (int)(Probability * 100f));
					}
					TextBob.Text = result;
				}
			}


			/// <summary>
			/// One flag switches every edge line to Short and every knob to Low, or both back to
			/// their normal forms.
			/// </summary>
			internal void LowProfile(bool low)
			{
				LineL.LineType = low ? LineType.Short : LineType.Normal;
				LineR.LineType = LineL.LineType;
				LineT.LineType = LineL.LineType;
				LineB.LineType = LineL.LineType;
				KnobLT.KnobType = low ? KnobType.Low : KnobType.Full;
				KnobRT.KnobType = KnobLT.KnobType;
				KnobRB.KnobType = KnobLT.KnobType;
				KnobLB.KnobType = KnobLT.KnobType;
				KnobL.KnobType = KnobLT.KnobType;
				KnobR.KnobType = KnobLT.KnobType;
				KnobT.KnobType = KnobLT.KnobType;
				KnobB.KnobType = KnobLT.KnobType;
			}

			/// <summary>
			/// Knobs, lines and the rotation circle show only when all of these hold: the enclosing
			/// box is wanted, the gadget is not taped, it is selected or being edited, it is not
			/// gray unless in record mode, it is not locked, and it is on the display.
			/// </summary>
			internal void UpdateVisibility()
			{
				bool visible = (this.mEncloseBoxVisible && !this.mTaped)
						&& (this.Selected || this.Editing) && (!this.Gray || this.RecordMode) && !this.Locked;
				visible = visible && VisisbleOnDisplay;

				LineL.Visible = visible;
				LineR.Visible = visible;
				LineT.Visible = visible;
				LineB.Visible = visible;
				KnobLT.Visible = visible;
				KnobRT.Visible = visible;
				KnobRB.Visible = visible;
				KnobLB.Visible = visible;
				KnobL.Visible = visible;
				KnobR.Visible = visible;
				KnobT.Visible = visible;
				KnobB.Visible = visible;
				RotationCircle.Visible = visible;

				// When locked, the body shows a No cursor and drops to priority -10. Otherwise a
				// selected body gets priority 1, above the constructor's 0.
				Body.Cursor = Locked ? Cursors.No : Cursors.SizeAll;
				Body.Priority = Locked ? -10 : (Selected ? 1 : 0);
				Body.Visible = this.VisisbleOnDisplay;
				TextBob.Visible = Body.Visible;

				// Enabling follows only display visibility, not the selection rules above, so a
				// hidden knob on a displayed gadget stays enabled.
				this.Body.Enabled = this.VisisbleOnDisplay;
				this.RotationCircle.Enabled = this.VisisbleOnDisplay;
				this.KnobLT.Enabled = this.VisisbleOnDisplay;
				this.KnobRT.Enabled = this.VisisbleOnDisplay;
				this.KnobRB.Enabled = this.VisisbleOnDisplay;
				this.KnobLB.Enabled = this.VisisbleOnDisplay;
				this.KnobL.Enabled = this.VisisbleOnDisplay;
				this.KnobR.Enabled = this.VisisbleOnDisplay;
				this.KnobT.Enabled = this.VisisbleOnDisplay;
				this.KnobB.Enabled = this.VisisbleOnDisplay;

			}
		}
		#endregion // LayerOrientationGadget

		#region GadgetCollection
		public class GadgetCollection : ContainerCollection<GadgetBase>
		{
			/// <summary>
			/// Searches from the last item toward the first and returns the highest matching index.
			/// When nothing matches, the loop leaves i at -1. For example, with a Count of 3 and no
			/// match, i goes 2, 1, 0, then -1.
			/// </summary>
			public int FindIndex(Predicate<GadgetBase> match)
			{
				int i = Count;
				while (--i >= 0)
				{
					if (match((GadgetBase)this[i]))
					{ break; }
				}
				return i;
			}

		}
		#endregion // GadgetCollection

		#region ShapesEventArgs
		public class ShapesEventArgs : EventArgs
		{
			public ShapeCollection Shapes { private set; get; }
			public OrientationTransformer Transformer { get; set; }
			public bool ForceNewLayer = false;

			/// <summary>
			/// Wraps a single shape in a new collection so that handlers always see a collection.
			/// </summary>
			public ShapesEventArgs(Shape s)
			{
				Shapes = new ShapeCollection();
				Shapes.Add(s);
			}

			/// <summary>
			/// Stores the given collection itself rather than a copy.
			/// </summary>
			public ShapesEventArgs(ShapeCollection s)
			{
				Shapes = s;
			}

		}
		#endregion // ShapesEventArgs

		#region GadgetEventArgs
		public class GadgetEventArgs : EventArgs
		{
			public GadgetBase Gadget { get; private set; }

			public GadgetEventArgs(GadgetBase g)
			{
				Gadget = g;
			}
		}
		#endregion // GadgetEventArgs

		#region MoveTimeArgs
		public class MoveTimeArgs : EventArgs
		{
			public int Direction;
			public bool Handled;

			public MoveTimeArgs(int direction)
			{
				Direction = direction;
			}
		}
		#endregion // MoveTimeArgs

		#region BoolArgs
		public class BoolArgs : EventArgs
		{
			/// <summary>
			/// Three states let a handler tell "not set" apart from true and false; the
			/// parameterless constructor gives NoValue.
			/// </summary>
			public TripleBoolean Value;
			public bool Handled;

			public BoolArgs(bool v)
			{
				Value = v ? TripleBoolean.TrueValue : TripleBoolean.FalseValue;
			}

			public BoolArgs(TripleBoolean v)
			{
				Value = v;
			}

			public BoolArgs()
			{
				Value = TripleBoolean.NoValue;
			}
		}
		#endregion // BoolArgs

		#region TrackerActiveArgs
		public class TrackerActiveArgs : EventArgs
		{
			public enum Mode
			{
				None = 0,
				Abort = 1,
				Apply = 2,
				Toggle = 3,
				TeachIn = 4,
				Tracking = 5,
			}

			public Mode State;

			public TrackerActiveArgs()
				: base()
			{ }
		}
		#endregion // TrackerActiveArgs
		#region KnobID

		/// <summary>
		/// The explicit values fix each handle's number; note that T comes before R here.
		/// </summary>
		public enum KnobID
		{
			None = 0,
			LT = 1,
			RT = 2,
			RB = 3,
			LB = 4,
			L = 5,
			T = 6,
			R = 7,
			B = 8,
			Body = 9,
			Rotate = 10,
		}
		#endregion // KnobID
		#region DisplayShapeType

		public enum DisplayShapeType
		{
			Never,
			Always,
			AlwaysReduced,
			HoveredOrEditing,
			Selected,
			HoveredOrSelected,
			HoveredNotEditing,
			AlwaysHoveredNotEditing,
			OnlyAtRecording,
		}
		#endregion // DisplayShapeType
		#region RecordModeType

		public enum RecordModeType
		{
			Off = 0,
			Tracking = 1,
			TeachIn = 2,
			TapedTeachIn = 3
		}
		#endregion // RecordModeType
		#region EditModeType

		public enum EditModeType
		{
			None,
			Gadget,
			DrawStraightLineShape,
			DrawLineShape,
			DrawRectangleShape,
			DrawPolygonShape,
			DrawEllipseShape,
			Detection
		}
		#endregion // EditModeType
	}
}
