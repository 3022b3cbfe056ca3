// Stand-in for the native Mercalli stabiliser filter (melveLiaMercalliDsFilter.dll, the engine's
// work, not rebuilt here). It is a filter of the DirectShow stand-in's graph that passes video on
// untouched: it keeps what is set on it and counts the frames that pass it (by the graph's
// position, and while scanning as scanned), but measures no motion: its analysis details and
// camera path hold no items.
// It implements the project's own filter interfaces, so it is compiled into melveLia; the
// DirectShow stand-in's class registry finds it by its class id.
using System;
using System.Runtime.InteropServices;
using DirectShowLib;
using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.DShow
{
    [Guid("EB52BDC3-96E3-459f-886B-91707AC3F823")]
    public class MercalliFilterStandIn : StandInTransformFilter, IMercalliBaseFilter, IMercalliTransform, IMercalliProfileManager, IMercalliAnalysisDetails, IMercalliCameraPath
    {
        static MercalliFilterStandIn() { ComStandInFactory.Register(); }

        private const int E_InvalidArg = unchecked((int)0x80070057);
        private WorkModeType workMode;
        private uint framesToScan, maxRateFrames, profileNumber, scannedFrames;
        private bool deinterlacer, deinterlacing, bypass, splitscreen, evaluationGrid;
        private SplitscreenMode splitscreenMode;
        private ViewRotation viewRotation;
        private FieldOrderMode fieldOrder;
        private long timeOffset;
        private int selectedProfile;
        private IMediaPosition position;
        private readonly Profile profile;

        public MercalliFilterStandIn() : base("Mercalli", typeof(MercalliFilterStandIn).GUID)
        {
            AddPin("In", PinDirection.Input, MediaType.Video, MediaSubType.RGB32, MediaSubType.RGB24, MediaSubType.YUY2);
            AddPin("Out", PinDirection.Output, MediaType.Video, MediaSubType.RGB32);
            profile = new Profile(); // made after the filter's own COM identity was taken
        }

        /// <summary>The frames that have passed the filter: the graph's position over the input's frame time.</summary>
        private uint PassedFrames
        {
            get
            {
                long pos = LastStartTime;
                StandInPin input = Pins.Find(p => p.Direction == PinDirection.Input);
                if (input == null || input.Connection == null || input.Connection.formatPtr == IntPtr.Zero) return 0;
                VideoInfoHeader vih = (VideoInfoHeader)Marshal.PtrToStructure(input.Connection.formatPtr, typeof(VideoInfoHeader));
                return vih.AvgTimePerFrame <= 0 ? 0 : (uint)(pos / vih.AvgTimePerFrame);
            }
        }

        private long LastStartTime
        {
            get
            {
                double pos;
                return position == null || position.get_CurrentPosition(out pos) < 0 ? 0 : (long)(pos * 1e7);
            }
        }

        // ---- IMercalliBaseFilter
        /// <summary>A change to scanning starts a new analysis: the frames scanned before are dropped.</summary>
        public int put_WorkMode(WorkModeType mode) { if (mode == WorkModeType.Scanning && workMode != mode) scannedFrames = 0; workMode = mode; return 0; }
        public int get_WorkMode(out WorkModeType mode) { mode = workMode; return 0; }
        public int put_FramesToScan(uint numOfFrames, uint maxRateFrames) { framesToScan = numOfFrames; this.maxRateFrames = maxRateFrames; return 0; }
        public int put_Profile(uint profil) { profileNumber = profil; return 0; }
        public int put_Deinterlacer(bool mode) { deinterlacer = mode; return 0; }
        public int get_Deinterlacer(out bool mode) { mode = deinterlacer; return 0; }

        /// <summary>The frames that passed while scanning, up to the number to scan.</summary>
        public int get_ScannedFrames(out uint frameCount) { frameCount = Scanned; return 0; }
        public int get_AnalysisRequired(out bool status) { status = Scanned == 0; return 0; }

        private uint Scanned
        {
            get
            {
                if (workMode == WorkModeType.Scanning)
                {
                    uint passed = PassedFrames;
                    if (framesToScan > 0) passed = Math.Min(passed, framesToScan);
                    scannedFrames = Math.Max(scannedFrames, passed);
                }
                return scannedFrames;
            }
        }
        public int get_CameraPath(out object cameraPath) { cameraPath = Self; return 0; }
        public int Dispose() { position = null; return 0; }
        public int SetPosition(object position) { this.position = position as IMediaPosition; return 0; }
        public int put_FieldOrder(FieldOrderMode mode) { fieldOrder = mode; return 0; }
        public int get_FieldOrder(out FieldOrderMode mode) { mode = fieldOrder; return 0; }
        public int put_TimeOffset(long timeOffset) { this.timeOffset = timeOffset; return 0; }
        public int get_TimeOffset(out long timeOffset) { timeOffset = this.timeOffset; return 0; }
        public int get_AnalysisDetails(out object details) { details = Self; return 0; }
        public int Sync() { return 0; }

        /// <summary>The field order set on the filter; one it would detect itself (Auto) stays unknown (S_FALSE).</summary>
        public int get_LastProcessedFieldOrder(out FieldOrderMode mode) { mode = fieldOrder; return fieldOrder == FieldOrderMode.Auto ? 1 : 0; }
        public int get_ProcessFrameCount(out uint counter) { counter = PassedFrames; return 0; }

        // ---- IMercalliTransform
        public int get_LastTransformStartTime(out long startTime) { startTime = LastStartTime; return 0; }
        public int put_Deinterlacing(bool mode) { deinterlacing = mode; return 0; }
        public int get_Deinterlacing(out bool mode) { mode = deinterlacing; return 0; }
        public int put_Bypass(bool mode) { bypass = mode; return 0; }
        public int get_Bypass(out bool mode) { mode = bypass; return 0; }
        public int put_Splitscreen(bool mode) { splitscreen = mode; return 0; }
        public int get_Splitscreen(out bool mode) { mode = splitscreen; return 0; }
        public int put_SplitscreenMode(SplitscreenMode mode) { splitscreenMode = mode; return 0; }
        public int get_SplitscreenMode(out SplitscreenMode mode) { mode = splitscreenMode; return 0; }
        public int put_EvaluationGrid(bool mode) { evaluationGrid = mode; return 0; }
        public int get_EvaluationGrid(out bool mode) { mode = evaluationGrid; return 0; }
        public int put_ViewRotation(ViewRotation mode) { viewRotation = mode; return 0; }
        public int get_ViewRotation(out ViewRotation mode) { mode = viewRotation; return 0; }

        // ---- IMercalliProfileManager: the selected profile number over one set of settings
        public int put_SelectedProfileIndex(int index) { if (index < 0) return E_InvalidArg; selectedProfile = index; return 0; }
        public int get_SelectedProfileIndex(out int index) { index = selectedProfile; return 0; }
        public int get_ProfileCount(out int count) { count = 1; return 0; }
        public int get_ProfileModifyCount(out uint count) { count = profile.ModifyCount; return 0; }
        public int get_ActiveProfile(out object profile) { profile = this.profile.Self; return 0; }

        // ---- IMercalliAnalysisDetails and IMercalliCameraPath: nothing measured, no items
        public int get_FrameCount(out int count) { count = 0; return 0; }
        public int TimeAtFrame(int frameIndex, out long frameTime) { frameTime = 0; return E_InvalidArg; }
        public int TranslationXYZ(int frameIndex, out float x, out float y, out float z) { x = y = z = 0; return E_InvalidArg; }
        public int Rotation(int frameIndex, out float rx, out float ry, out float rz) { rx = ry = rz = 0; return E_InvalidArg; }
        public int VecEstimation(int frameIndex, out int goodVectorCount, out float error) { goodVectorCount = 0; error = 0; return E_InvalidArg; }
        public int get_ItemCount(out int count) { count = 0; return 0; }
        public int CameraTimeAtFrame(int frameIndex, out long frameTime) { return TimeAtFrame(frameIndex, out frameTime); }
        public int CameraTranslationXYZ(int frameIndex, out float x, out float y, out float z) { return TranslationXYZ(frameIndex, out x, out y, out z); }
        public int CameraRollershutterCompensation(int frameIndex, out float tx, out float ty, out float speed, out float error) { tx = ty = speed = error = 0; return E_InvalidArg; }
        public int CameraRotation(int frameIndex, out float rx, out float ry, out float rz) { return Rotation(frameIndex, out rx, out ry, out rz); }
        public int SuppressionLimitTranslationXYZ(out float x, out float y, out float z) { x = y = z = 0; return 0; }
        public int SuppressionLimitRotation(out float rx, out float ry, out float rz) { rx = ry = rz = 0; return 0; }

        /// <summary>The filter's settings of stabilisation: kept as set, each change counted.</summary>
        private class Profile : StandInObject, IMercalliProfile
        {
            static Profile() { ComStandInFactory.Register(); }

            internal uint ModifyCount { get; private set; }
            private BorderMode borderMode;
            private float viewScale = 1, translationSmoothing, geometrySmoothing, zRotationSmoothing, zTranslationSmoothing, xRotationSmoothing, yRotationSmoothing;
            private bool blackBorder, dynamicCamera, rollershutter, zRotation, zTranslation, xRotation, yRotation;

            private int Set<T>(ref T field, T value) { if (!Equals(field, value)) { field = value; ModifyCount++; } return 0; }
            private static int Get<T>(T field, out T value) { value = field; return 0; }

            public int put_BorderMode(BorderMode mode) { return Set(ref borderMode, mode); }
            public int get_BorderMode(out BorderMode mode) { return Get(borderMode, out mode); }
            public int put_ViewScale(float scale) { return Set(ref viewScale, scale); }
            public int get_ViewScale(out float scale) { return Get(viewScale, out scale); }
            public int put_TranslationSmoothing(float factor) { return Set(ref translationSmoothing, factor); }
            public int get_TranslationSmoothing(out float factor) { return Get(translationSmoothing, out factor); }
            public int put_GeometrySmoothing(float factor) { return Set(ref geometrySmoothing, factor); }
            public int get_GeometrySmoothing(out float factor) { return Get(geometrySmoothing, out factor); }
            public int put_BlackBorder(bool mode) { return Set(ref blackBorder, mode); }
            public int get_BlackBorder(out bool mode) { return Get(blackBorder, out mode); }
            public int put_DynamicCamera(bool mode) { return Set(ref dynamicCamera, mode); }
            public int get_DynamicCamera(out bool mode) { return Get(dynamicCamera, out mode); }
            public int put_RollershutterCompensation(bool mode) { return Set(ref rollershutter, mode); }
            public int get_RollershutterCompensation(out bool mode) { return Get(rollershutter, out mode); }
            public int put_ZRotationCompensation(bool mode) { return Set(ref zRotation, mode); }
            public int get_ZRotationCompensation(out bool mode) { return Get(zRotation, out mode); }
            public int put_ZRotationSmoothing(float factor) { return Set(ref zRotationSmoothing, factor); }
            public int get_ZRotationSmoothing(out float factor) { return Get(zRotationSmoothing, out factor); }
            public int put_ZTranslationCompensation(bool mode) { return Set(ref zTranslation, mode); }
            public int get_ZTranslationCompensation(out bool mode) { return Get(zTranslation, out mode); }
            public int put_ZTranslationSmoothing(float factor) { return Set(ref zTranslationSmoothing, factor); }
            public int get_ZTranslationSmoothing(out float factor) { return Get(zTranslationSmoothing, out factor); }
            public int put_XRotationCompensation(bool mode) { return Set(ref xRotation, mode); }
            public int get_XRotationCompensation(out bool mode) { return Get(xRotation, out mode); }
            public int put_XRotationSmoothing(float factor) { return Set(ref xRotationSmoothing, factor); }
            public int get_XRotationSmoothing(out float factor) { return Get(xRotationSmoothing, out factor); }
            public int put_YRotationCompensation(bool mode) { return Set(ref yRotation, mode); }
            public int get_YRotationCompensation(out bool mode) { return Get(yRotation, out mode); }
            public int put_YRotationSmoothing(float factor) { return Set(ref yRotationSmoothing, factor); }
            public int get_YRotationSmoothing(out float factor) { return Get(yRotationSmoothing, out factor); }
        }
    }
}
