/*
 * Supplies a fixed list of keyframe-editable parameters: mosaic block size and smoothing, each
 * combined and split into horizontal and vertical, plus mask bold, mask smoothing and outline
 * thickness. The constructor maps each parameter Guid to an EditID in MapID and builds a Parameter
 * item for each, holding its multiplier, range and modifier presets. AddValue, GetStatus,
 * AddKeyframes and DeleteKeyframes each translate args.ParamID back into an EditID. They write the
 * time bounds and any values into a ValueSetObject and pass it to the matching editor from the
 * service. The horizontal and vertical variants share their combined parameter's editor and differ
 * only in the axis vector AddValue applies to the modifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using static melveLia.MedullaClr.MediaClr.Krypton.PropPageKeyframeRangeEdit;
using melveLia.MedullaClr.MediaClr.TrackList;
using melveLia.MedullaClr.MediaClr.UIStudio;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;
    public class KeyframeRangeEditController : IParameterControl
    {
        enum EditID
        {
            Unknown = 0,
            MosaicBlockSize,
            MosaicBlockSizeHrz,
            MosaicBlockSizeVrt,
            MosaicSmooth,
            MosaicSmoothHrz,
            MosaicSmoothVrt,
            MaskBold,
            MaskSmooth,
            OutlineThickness,
        }

        /// <summary>
        /// All editors and transactions come from this service, and GetStatus also reads its layer
        /// selection and lock state.
        /// </summary>
        VidInpaintMediaServiceComponent Service;
        /// <summary>
        /// Holds the Parameter items in constructor order, and GetEnumerator returns them.
        /// </summary>
        List<Parameter> Items = new List<Parameter>();
        /// <summary>
        /// Maps parameter Guids to edit kinds; Add searches it in reverse to find the Guid for an
        /// EditID.
        /// </summary>
        Dictionary<Guid, EditID> MapID = new Dictionary<Guid, EditID>();

        /// <summary>
        /// These Guids are generated per instance, so the per-axis parameters are recognised only
        /// by the controller that created them.
        /// </summary>
        Guid Parameter_EffectPixelateBlockSizeHrz = Guid.NewGuid();
        Guid Parameter_EffectPixelateBlockSizeVrt = Guid.NewGuid();
        Guid Parameter_EffectPixelateVidBlurKernelHrz = Guid.NewGuid();
        Guid Parameter_EffectPixelateVidBlurKernelVrt = Guid.NewGuid();

        public KeyframeRangeEditController(VidInpaintMediaServiceComponent service)
        {
            this.Service = service;
            string s;
            {
                // Every EditID must be registered here before its AddV3D/AddF32 call below,
                // because Add looks its Guid up in MapID; a duplicate Guid would make Add throw.
                MapID.Add(VidInpaintParam.Parameter_EffectPixelateBlockSize, EditID.MosaicBlockSize);
                MapID.Add(this.Parameter_EffectPixelateBlockSizeHrz, EditID.MosaicBlockSizeHrz);
                MapID.Add(this.Parameter_EffectPixelateBlockSizeVrt, EditID.MosaicBlockSizeVrt);
                MapID.Add(VidInpaintParam.Parameter_EffectPixelateVidBlurKernel, EditID.MosaicSmooth);
                MapID.Add(this.Parameter_EffectPixelateVidBlurKernelHrz, EditID.MosaicSmoothHrz);
                MapID.Add(this.Parameter_EffectPixelateVidBlurKernelVrt, EditID.MosaicSmoothVrt);
                MapID.Add(VidInpaintParam.Parameter_BoldSize, EditID.MaskBold);
                MapID.Add(VidInpaintParam.Parameter_SoftConturSize, EditID.MaskSmooth);
                MapID.Add(VidInpaintParam.Parameter_EffectOutlineThickness, EditID.OutlineThickness);
            }
            string sPrefix = "   ";
            // Axis entries are labelled as the indented parent label plus this suffix, i.e. three
            // spaces, the label, " ● " and the axis name.
            string paramNameAxisHrz = "" + " ● " + Localize.Standard_Horizontal_A082A2C6F1194E169DAC4BF7A6255398;
            string paramNameAxisVrt = "" + " ● " + Localize.Standard_Vertical_EDC3F84715B5498FB1CDDF3305524670;

            melveLia.MedullaClr.Vector2D32f _0 = new melveLia.MedullaClr.Vector2D32f(0f);
            melveLia.MedullaClr.Vector2D32f _1 = new melveLia.MedullaClr.Vector2D32f(1f);

            {
                s = Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863 + "" + " ● " +
                    Localize.Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781;
                // Vector parameters register multiplier (1), minimum (0) and maximum (500) as
                // Vector2D32f values, so later casts of args.Minimum/Maximum expect that type.
                AddV3D(s, EditID.MosaicBlockSize, _1, _0, new melveLia.MedullaClr.Vector2D32f(500f));
                AddV3D(sPrefix + s + paramNameAxisHrz, EditID.MosaicBlockSizeHrz, _1, _0,
                    new melveLia.MedullaClr.Vector2D32f(500f));
                AddV3D(sPrefix + s + paramNameAxisVrt, EditID.MosaicBlockSizeVrt, _1, _0,
                    new melveLia.MedullaClr.Vector2D32f(500f));
            }

            {
                s = Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863 + " " +
                    Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720;
                AddV3D(s, EditID.MosaicSmooth, _1, _0, new melveLia.MedullaClr.Vector2D32f(50f));
                AddV3D(sPrefix + s + paramNameAxisHrz, EditID.MosaicSmoothHrz, _1, _0,
                    new melveLia.MedullaClr.Vector2D32f(50f));
                AddV3D(sPrefix + s + paramNameAxisVrt, EditID.MosaicSmoothVrt, _1, _0,
                    new melveLia.MedullaClr.Vector2D32f(50f));
            }

            {
                s = Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B + " " +
                    Localize.Standard_Bold_A737A4F2B3FD46E3803DE7976A127E47;
                // Mask bold is the only parameter whose range goes below zero (-100 to 200).
                AddF32(s, EditID.MaskBold, 1f, -100f, 200f);
            }

            {
                s = Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B + " " +
                    Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720;
                AddF32(s, EditID.MaskSmooth, 1f, 0f, 500f);
            }

            {
                s = Localize.Standard_Contour_D45B0BA98D764665B380AC46486F3959 + " " +
                    Localize.Standard_Thickness_6BC964ED33BC4F46AF1FE7E09EF7B310;
                AddF32(s, EditID.OutlineThickness, 1f, 0f, 50f);
            }
        }

        public void AddValue(ParameterAddArgs args)
        {
            // The dictionary indexer throws KeyNotFoundException for a ParamID this instance did
            // not register.
            EditID EID = MapID[args.ParamID];
            var modifier = args.Modifier;

            // All writes happen inside one transaction section named after args.Text; any
            // exception aborts it and is only reported, not rethrown.
            VidServiceTransactionClr transaction = this.Service.CreateTransaction();
            try
            {
                transaction.BeginSection(args.Text);
                using (var vs = new ValueSetObject())
                {
                    vs.Create();

                    args.Bounds.WriteTo(vs);

                    // Combined parameters keep the single-argument axis; the per-axis variants
                    // replace it with (1,0) or (0,1).
                    melveLia.MedullaClr.Vector2D32f axis = new melveLia.MedullaClr.Vector2D32f(1);

                    if (EID is EditID.MosaicBlockSizeHrz || EID is EditID.MosaicSmoothHrz)
                    {
                        axis = new melveLia.MedullaClr.Vector2D32f(1, 0);
                    }
                    else if (EID is EditID.MosaicBlockSizeVrt || EID is EditID.MosaicSmoothVrt)
                    {
                        axis = new melveLia.MedullaClr.Vector2D32f(0, 1);
                    }

                    switch (EID)
                    {
                        case EditID.MosaicBlockSize:
                        case EditID.MosaicBlockSizeHrz:
                        case EditID.MosaicBlockSizeVrt:
                        case EditID.MosaicSmooth:
                        case EditID.MosaicSmoothHrz:
                        case EditID.MosaicSmoothVrt:
                        {
                            // Both modifier parts are scaled by the axis, e.g. a horizontal edit
                            // with Mul 1.05 and Add 5 writes Mul (1.05, 0) and Add (5, 0).
                            melveLia.MedullaClr.Vector2D32f value = axis * (float)modifier.Mul;
                            melveLia.MedullaClr.Vector2D32f value2 = axis * (float)modifier.Add;

                            value.WriteTo(Medulla.EvaluateValue_Mul, vs);
                            value2.WriteTo(Medulla.EvaluateValue_Add, vs);

                            ((melveLia.MedullaClr.Vector2D32f)args.Minimum).WriteTo(Medulla.EvaluateValue_Min, vs);
                            ((melveLia.MedullaClr.Vector2D32f)args.Maximum).WriteTo(Medulla.EvaluateValue_Max, vs);

                            break;
                        }

                        case EditID.MaskBold:
                        case EditID.MaskSmooth:
                        case EditID.OutlineThickness:
                        {
                            // Casting args.Minimum and args.Maximum from object to float works
                            // only for boxed floats such as those AddF32 registers; anything else
                            // throws and the transaction is aborted.
                            vs.SetFLOAT32(Medulla.EvaluateValue_Mul, (float)modifier.Mul);
                            vs.SetFLOAT32(Medulla.EvaluateValue_Add, (float)modifier.Add);
                            vs.SetFLOAT32(Medulla.EvaluateValue_Min, (float)args.Minimum);
                            vs.SetFLOAT32(Medulla.EvaluateValue_Max, (float)args.Maximum);
                            break;
                        }
                    }

                    // The editor applies Mul, Add, Min and Max over the bounds already written to
                    // vs.
                    GetEditor(EID).EvalKeyframeValue(vs);
                }

                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Abort();
                Medulla.DebugException(e);
            }
        }

        public void GetStatus(ParameterStatusArgs args)
        {
            EditID EID = MapID[args.ParamID];

            // Without a selected, unlocked layer the method reports NoLayer and queries no editor.
            if (Service.SelectedLayerCount == 0 || Service.LayerLocked)
            {
                args.Status = ParamaterStatus.NoLayer;
                return;
            }

            TimeBounds boundsNow = args.Bounds;
            TimeBounds boundsSmall = args.Bounds;

            using (ValueSetObject vs = new ValueSetObject())
            {
                vs.Create();

                // HasBoundsKeyframes starts true and is cleared if either end probe fails, while
                // HasRangeKeyframes starts false and becomes true for any whole-range status other
                // than False.
                args.HasBoundsKeyframes = true;
                args.HasRangeKeyframes = false;

                var provider = GetEditor(EID);

                boundsSmall.WriteTo(vs);

                Guid status;
                provider.ContainsKeyframes(vs, out status);
                if (status != Medulla.ValueStatusParam_False)
                    args.HasRangeKeyframes = true;

                // is there a first keyframe?
                boundsNow.Duration = TimeCode.From(2 * boundsSmall.Start.Step, boundsSmall.Start.Step, boundsSmall.Start.Scale);
                boundsNow.Start = boundsSmall.Start;
                boundsNow.WriteTo(vs);
                provider.ContainsKeyframes(vs, out status);

                if (status != Medulla.ValueStatusParam_True)
                    args.HasBoundsKeyframes = false;

                // is there a last keyframe?
                boundsNow.Start = TimeCode.SubFrames(boundsSmall.End, 2);
                boundsNow.WriteTo(vs);
                provider.ContainsKeyframes(vs, out status);

                if (status != Medulla.ValueStatusParam_True)
                    args.HasBoundsKeyframes = false;

                // NoKeyframes is set only when the whole range has none; in every other case
                // Status stays as the caller passed it.
                if (!args.HasRangeKeyframes)
                    args.Status = ParamaterStatus.NoKeyframes;
            }
        }

        public void AddKeyframes(AddKeyframesArgs args)
        {
            EditID EID = MapID[args.ParamID];

            using (ValueSetObject vs = new ValueSetObject())
            {
                vs.Create();

                args.Bounds.WriteTo(vs);

                // Only the time bounds go to the editor, so the per-axis variants add keyframes to
                // the shared combined parameter.
                GetEditor(EID).AddKeyframes(vs);
            }
        }

        public void DeleteKeyframes(DeleteKeyframesArgs args)
        {
            EditID EID = MapID[args.ParamID];

            using (ValueSetObject vs = new ValueSetObject())
            {
                vs.Create();

                args.Bounds.WriteTo(vs);

                GetEditor(EID).DeleteKeyframes(vs);
            }
        }

        /// <summary>
        /// Increment presets keep the multiplier at 1 and shift by offsets of 1, 5 or 25 in either
        /// direction.
        /// </summary>
        ValueModifier[] CreateValueModifierA_Inc()
        {
            return new[]
            {
                new ValueModifier(null, 1f, -25f),
                new ValueModifier(null, 1f, -5f),
                new ValueModifier(null, 1f, -1f),
                new ValueModifier(null, 1f, +1f),
                new ValueModifier(null, 1f, +5f),
                new ValueModifier(null, 1f, +25f),
            };
        }

        /// <summary>
        /// Percent presets have zero offset and scale by -25%, -5%, -1%, +1%, +5% and +25%.
        /// </summary>
        ValueModifier[] CreateValueModifierA_Procent()
        {

            return new[]
            {
                new ValueModifier(null, 0.75f, 0f),
                new ValueModifier(null, 0.95f, 0f),
                new ValueModifier(null, 0.99f, 0f),
                new ValueModifier(null, 1.01f, 0f),
                new ValueModifier(null, 1.05f, 0f),
                new ValueModifier(null, 1.25f, 0f),
            };
        }

        /// <summary>
        /// New arrays are built on every call, so no two Parameter metrics share a modifier array.
        /// </summary>
        Dictionary<ModifyCategory, ValueModifier[]> CreateValueModifierA()
        {
            return new Dictionary<ModifyCategory, ValueModifier[]>
            {
                { ModifyCategory.Increment, CreateValueModifierA_Inc() },
                { ModifyCategory.Procent, CreateValueModifierA_Procent() }
            };
        }

        /// <summary>
        /// Finds the Guid with a linear scan of MapID for the first key mapped to id, and falls
        /// back to Guid.Empty if there is none.
        /// </summary>
        void Add(string name, EditID id, object mul, object minimun, object maximum)
        {
            Guid param = Guid.Empty;
            foreach (Guid p in MapID.Keys)
            {
                if (id == MapID[p])
                {
                    param = p;
                    break;
                }
            }

            Items.Add(new Parameter(name, param, new Metric(mul, minimun, maximum, CreateValueModifierA())));
        }

        void AddF32(string name, EditID id, float mul, float minimun, float maximum)
        {
            Add(name, id, mul, minimun, maximum);
        }

        void AddV3D(string name, EditID id, Vector2D32f mul, Vector2D32f minimun, Vector2D32f maximum)
        {
            Add(name, id, mul, minimun, maximum);
        }

        /// <summary>
        /// Returns null for EditID.Unknown, which is never registered in MapID and so cannot come
        /// from a lookup.
        /// </summary>
        MediaParameterSelectionEditor GetEditor(EditID EID)
        {
            MediaParameterSelectionEditor provider = null;
            switch (EID)
            {
                case EditID.MosaicBlockSize:
                case EditID.MosaicBlockSizeHrz:
                case EditID.MosaicBlockSizeVrt:
                    provider = Service.EffectPixelateBlockSize_Editor;
                    break;
                case EditID.MosaicSmooth:
                case EditID.MosaicSmoothHrz:
                case EditID.MosaicSmoothVrt:
                    provider = Service.EffectPixelateVidBlurKernel_Editor;
                    break;
                case EditID.MaskBold:
                    provider = Service.BoldSize_Editor;
                    break;
                case EditID.MaskSmooth:
                    provider = Service.SoftConturSize_Editor;
                    break;
                case EditID.OutlineThickness:
                    provider = Service.EffectOutlineThickness_Editor;
                    break;
            }

            return provider;
        }

        /// <summary>
        /// Yields the items in constructor order: the block-size trio, the smoothing trio, mask
        /// bold, mask smoothing, outline thickness.
        /// </summary>
        public IEnumerator<Parameter> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
