/*
 * Shows one piece of media information, chosen by Format, either as a plain Krypton label or as a
 * clickable link label, chosen by InfoType. Callers push data through RefreshFrom or UpdateTextA;
 * each switches on Format to a Set*Text helper, which builds the string with the public static
 * formatters and writes it through SetText into both child labels, so whichever one is visible
 * shows it. ClearText puts back a caption or placeholder when Format changes or the data source is
 * null. SetInfoType swaps which child is visible and docked, and a click on the link label is
 * raised again as LinkClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.UI {
    public partial class KryptonInfoLabel : UserControl {

        /// <summary>
        /// The child that is currently visible and docked to fill the control; it is null until
        /// SetInfoType has run once.
        /// </summary>
        Control mInnerControl;

        public event EventHandler LinkClicked;
        /// <summary>
        /// Raises LinkClicked only when a handler is attached, passing this control as the sender.
        /// </summary>
        public virtual void OnLinkClicked(EventArgs e) {
            if (LinkClicked != null) {
                LinkClicked(this, e);
            }
        }

        /// <summary>
        /// Chooses the visible child: a plain label, a link without an image, or a link with the
        /// warn16 image.
        /// </summary>
        public enum InfoTypes {
            NormalLabel,
            NormalLink,
            WarnLink,
        }

        [Category("Settings")]
        public ComponentFactory.Krypton.Toolkit.LabelStyle LabelStyle {
            get { return kryptonLabel.LabelStyle; }
            // Applies the style to both children so the display keeps the same look after InfoType
            // switches between label and link.
            set {
                kryptonLabel.LabelStyle = value;
                kryptonLinkLabel.LabelStyle = value;
            }
        }

        private InfoFormat mFormat = InfoFormat.Hide;
        [DefaultValue(typeof(InfoFormat), "Hide")]
        [Category("Settings")]
        [Browsable(true)]
        public InfoFormat Format {
            get { return mFormat; }
            // Only a real change resets the text. ClearText shows the new format's caption or
            // placeholder until the next refresh, then the control is repainted.
            set {
                if (mFormat != value) {
                    mFormat = value;
                    ClearText();
                    Invalidate();
                }
            }
        }

        InfoTypes mInfoType = InfoTypes.NormalLabel;

        [Category("Settings")]
        public InfoTypes InfoType {
            get { return mInfoType; }
            // SetInfoType is skipped when the value is unchanged, which is why the constructor
            // calls SetInfoType directly rather than going through this setter.
            set {
                if (mInfoType != value) {
                    SetInfoType(value);
                }
            }
        }

        public Control InnerControl {
            get { return mInnerControl; }
        }

        public KryptonInfoLabel() {
            InitializeComponent();

            // Calling SetInfoType here assigns mInnerControl and hides the link label. Going
            // through InfoType would do nothing, because mInfoType already starts as NormalLabel.
            if(!DesignMode) {
                SetInfoType(InfoTypes.NormalLabel);
            }
        }

        private void SetInfoType(InfoTypes infType) {

            mInfoType = infType;

            SuspendLayout();

            // Undoes AutoSize and Fill on the old child first, so that after a switch a hidden
            // control is not left docked over the area.
            if (mInnerControl != null) {
                mInnerControl.AutoSize = false;
                mInnerControl.Dock = DockStyle.None;
            }

            switch (mInfoType) {
                // Covers NormalLabel and any other value, so an unknown InfoType falls back to the
                // plain label.
                default:
                    mInnerControl = kryptonLabel;
                    kryptonLabel.Visible = true;
                    kryptonLinkLabel.Visible = false;
                    break;

                case InfoTypes.NormalLink:
                    mInnerControl = kryptonLinkLabel;
                    kryptonLabel.Visible = false;
                    kryptonLinkLabel.Visible = true;
                    // Clears the image so that switching from WarnLink to NormalLink drops the
                    // warning icon.
                    kryptonLinkLabel.Values.Image = null;
                    break;

                case InfoTypes.WarnLink:
                    mInnerControl = kryptonLinkLabel;
                    kryptonLabel.Visible = false;
                    kryptonLinkLabel.Visible = true;
                    kryptonLinkLabel.Values.Image = Properties.Resources.warn16;
                    break;
            }

            // The chosen child is moved to the origin and fills the whole control.
            // ResumeLayout(true) then applies the docking at once.
            if (mInnerControl != null) {
                mInnerControl.AutoSize = true;
                mInnerControl.Location = new Point(0, 0);
                mInnerControl.Dock = DockStyle.Fill;
            }

            ResumeLayout(true);
        }

        /// <summary>
        /// Returns an empty string for any FieldOrderMode value without a case here.
        /// </summary>
        public static string GetFieldOrderText(FieldOrderMode fieldOrder) {
            switch (fieldOrder) {
                case FieldOrderMode.Progessive:
                    return melveLia.Mercalli.UI.Properties.Resources.FieldOrderProgressive;

                case FieldOrderMode.WeavedOddFieldFirst:
                    return melveLia.Mercalli.UI.Properties.Resources.FieldOrderOdd;

                case FieldOrderMode.WeavedEvenFieldFirst:
                    return melveLia.Mercalli.UI.Properties.Resources.FieldOrderEven;
            }
            return "";
        }

        /// <summary>
        /// Always gives three decimals, e.g. 25 gives "25.000", followed by the FpsUnit resource
        /// when label is true.
        /// </summary>
        public static string FpsText(decimal fps, bool label) {
            return String.Format("{0:0.000}{1}", fps, label ? melveLia.Mercalli.UI.Properties.Resources.FpsUnit : "");
        }

        /// <summary>
        /// Splits dur (seconds) into whole hours, minutes and seconds. Example: dur 3725.4, fps 25
        /// gives H=1, M=2, S=5. With label this is "1h 2m 5.40s"; without it, "1:2:5;10", where 10
        /// = 0.4 × 25 frames.
        /// </summary>
        public static string GetDurantionText(decimal dur, decimal fps, bool label) {

            long ldurH = (long)(dur / 3600);
            long ldurM = (long)((dur - ldurH * 3600) / 60);
            long ldurS = (long)(dur - ldurM * 60 - ldurH * 3600);

            string durationText = "";

            // Zero hours or zero minutes are left out entirely. For example 3605 s with label
            // gives "1h 5.00s", and 45.2 s gives "45.20s".
            if (ldurH >= 1)
                durationText += String.Format("{0}{1}", ldurH, label ? "h " : ":");

            if (ldurM >= 1)
                durationText += String.Format("{0}{1}", ldurM, label ? "m " : ":");

            // The labelled form keeps the fractional seconds. The plain form cuts the seconds to a
            // whole number and adds the leftover as a frame count.
            if (label)
                durationText += String.Format("{0:0.00}s", dur - ldurH * 3600 - ldurM * 60);
            else {
                durationText += String.Format("{0};", ldurS);
                // The frame part is added only when fps is above 1, so with a zero or unknown rate
                // the text ends with the ";" separator.
                if (fps > 1)
                    durationText += String.Format("{0:0}", (dur - (long)dur) * fps);
            }

            return durationText;
        }

        /// <summary>
        /// The suffix "i" or "p" marks interlaced or progressive. A positive par is appended with
        /// three decimals, e.g. 720x576, interlaced, par 1.0667 gives "720x576i/1.067".
        /// </summary>
        public static string VidSizeText(Size sz, decimal par, bool interlaced) {

            if (par <= 0) {
                return String.Format("{0}x{1}{2}", sz.Width, sz.Height, interlaced ? "i" : "p");
            } else {
                return String.Format("{0}x{1}{2}/{3:0.000}", sz.Width, sz.Height, interlaced ? "i" : "p", par);
            }
        }

        /// <summary>
        /// Scales only the width by par and rounds half up with +0.5 before the int cast, e.g. 720
        /// × 1.0667 = 768.024 gives "768x576". A par of zero or below leaves the size unscaled.
        /// </summary>
        public static string SizeText(Size sz, decimal par) {
            if (par <= 0) {
                return String.Format("{0}x{1}", sz.Width, sz.Height);
            } else {
                return String.Format("{0}x{1}", (int)(sz.Width * par + 0.5m), sz.Height);
            }
        }

        public void ClearText() {
            // Label* formats write a caption only into kryptonLabel and make it bold. Hide empties
            // both children, and every data format shows "-" until real data arrives.
            switch (Format) {
                case InfoFormat.Hide:
                    SetText("");
                    break;

                case InfoFormat.LabelDuration:
                    kryptonLabel.Text = Properties.Resources.LabelDuration;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelFps:
                    kryptonLabel.Text = Properties.Resources.LabelFps;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelPixelAspectRatio:
                    kryptonLabel.Text = Properties.Resources.LabelPixelAspectRatio;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelVideoMetric:
                    kryptonLabel.Text = Properties.Resources.LabelVideoSize;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelCapLimits:
                    kryptonLabel.Text = Properties.Resources.LabelCapLimits;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelFieldOrder:
                    kryptonLabel.Text = Properties.Resources.LabelFieldOrder;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelVideoType:
                    kryptonLabel.Text = Properties.Resources.LabelVideoType;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelAudioType:
                    kryptonLabel.Text = Properties.Resources.LabelAudioType;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelVideoCodec:
                    kryptonLabel.Text = Properties.Resources.LabelVideoCodec;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelAudioCodec:
                    kryptonLabel.Text = Properties.Resources.LabelAudioCodec;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelStream:
                    kryptonLabel.Text = Properties.Resources.LabelStream;
                    LabelTextDesign();
                    break;

                case InfoFormat.LabelSplitter:
                    kryptonLabel.Text = Properties.Resources.LabelSplitter;
                    LabelTextDesign();
                    break;

                default:
                    SetText("-");
                    break;
            }
        }

        /// set bold text 
        private void LabelTextDesign() {

            // Takes the long-text font of the Disabled state as the base and makes a bold copy if
            // it is not already bold. If the palette returns null, null is assigned to the
            // short-text font.
            Font fnt = kryptonLabel.StateCommon.GetContentLongTextFont(PaletteState.Disabled);
            if(fnt!=null && !fnt.Bold) {
                fnt = new Font(fnt, FontStyle.Bold);
            }

            kryptonLabel.StateCommon.ShortText.Font = fnt;
        }

        /// <summary>
        /// Writes both children, so the text is already correct whichever child SetInfoType makes
        /// visible later.
        /// </summary>
        private void SetText(string text) {
            kryptonLabel.Text = text;
            kryptonLinkLabel.Text = text;
        }

        private void SetFieldOrderText(FieldOrderMode fieldOrder) {
            SetText(GetFieldOrderText(fieldOrder));
        }

        private void SetStreamText(string stream) {
            // Missing stream and splitter names show "?", while missing codec and type names below
            // show "-".
            SetText(String.IsNullOrEmpty(stream) ? "?" : stream);
        }

        private void SetSplitterText(string stream) {
            SetText(String.IsNullOrEmpty(stream) ? "?" : stream);
        }

        private void SetVideoCodecText(string videoCodec) {
            SetText(String.IsNullOrEmpty(videoCodec) ? "-" : videoCodec);
        }

        private void SetVideoTypeText(string videoType) {
            SetText(String.IsNullOrEmpty(videoType) ? "-" : videoType);
        }

        private void SetAudioCodecText(string audioCodec) {
            SetText(String.IsNullOrEmpty(audioCodec) ? "-" : audioCodec);
        }

        private void SetAudioTypeText(string audioType) {
            SetText(String.IsNullOrEmpty(audioType) ? "-" : audioType);
        }

        private void SetDurationText(decimal fps, decimal duration) {
            SetText(GetDurantionText(duration, fps, true));
        }

        private void SetFpsText(decimal fps) {
            SetText(FpsText(fps, true));
        }

        private void SetVideoMetricText(Size vidSize, decimal par, bool interlaced) {
            SetText(VidSizeText(vidSize, par, interlaced));
        }

        /// <summary>
        /// Joins the size, frame rate, labelled duration and stream with single spaces. A null
        /// stream adds nothing after the last space, because string concatenation treats null as
        /// empty.
        /// </summary>
        private void SetVideoBasisText(Size vidSize, decimal par, bool interlaced, decimal fps, decimal duration, string stream) {

            string text = VidSizeText(vidSize, par, interlaced);

            text += " ";
            text += FpsText(fps, true);

            text += " ";
            text += GetDurantionText(duration, fps, true);

            text += " ";
            text += stream;

            SetText(text);
        }

        public void UpdateTextA(Size vidSize, decimal par, bool interlaced, decimal fps, decimal duration, string videoType, string videoCodec,
                string stream, FieldOrderMode fieldOrder) {

            // Formats without a case here, including every Label* caption format, leave the
            // current text unchanged.
            switch (Format) {
                case InfoFormat.Hide: {
                    break;
                }
                case InfoFormat.VideoBasis: {
                    // The videoType argument fills the stream part of the combined basis text.
                    SetVideoBasisText(vidSize, par, interlaced, fps, duration, videoType);
                    break;
                }
                case InfoFormat.VideoMetric: {
                    SetVideoMetricText(vidSize, par, interlaced);
                    break;
                }
                // These formats need data this method does not receive, so the existing text is
                // kept.
                case InfoFormat.PixelAspectRatio:
                case InfoFormat.AudioType:
                case InfoFormat.AudioCodec:
                case InfoFormat.Splitter:
                case InfoFormat.CapLimits: {
                    break;
                }
                case InfoFormat.Fps: {
                    SetFpsText(fps);
                    break;
                }
                case InfoFormat.Duration: {
                    SetDurationText(fps, duration);
                    break;
                }
                case InfoFormat.VideoType: {
                    SetVideoTypeText(videoType);
                    break;
                }
                case InfoFormat.VideoCodec: {
                    SetVideoCodecText(videoCodec);
                    break;
                }
                case InfoFormat.Stream: {
                    SetStreamText(stream);
                    break;
                }
                case InfoFormat.FieldOrder: {
                    SetFieldOrderText(fieldOrder);
                    break;
                }
            }
        }

        /// <summary>
        /// Absolute seeking is checked first, so when neither is supported the trimming message is
        /// the one shown. With both supported the label is blanked. Only kryptonLabel is written,
        /// so a link InfoType does not show this text.
        /// </summary>
        public void UpdateTextCapLimits(bool canPositioning, bool canSeekAbsolute) {

            string cap = "";

            if (!canSeekAbsolute) {
                cap = "Trimming is not supported";
            } else if (!canPositioning) {
                cap = "Positioning could be wrong";
            }

            kryptonLabel.Text = cap;
        }

        public void RefreshFrom(BasGraph graph) {

            // With no graph, the control falls back to its caption or placeholder instead of
            // keeping stale values.
            if (graph == null) {
                ClearText();
                return;
            }

            switch (Format) {
                case InfoFormat.CapLimits: {
                    UpdateTextCapLimits(graph.PositioningSupported, graph.AbsoluteSeekSupported);
                    break;
                }
                default: {
                    // The graph gives no field order here, so the default FieldOrderMode value is
                    // passed and FieldOrder shows that value's text.
                    UpdateTextA(graph.PixelVideoSize, graph.PixelAspectRatio, graph.IsWeavedInterlaced, graph.Fps, graph.DurationTime, graph.VideoTypeText,
                        graph.VideoCodecText, graph.StreamText, default(FieldOrderMode));

                    break;
                }
            }
        }

        /// <summary>
        /// Like the graph overload, but the component also supplies audio type, audio codec,
        /// splitter and field order, so more formats get real text.
        /// </summary>
        public void RefreshFrom(FormatComponent fc) {

            if (fc == null) {
                ClearText();
                return;
            }

            switch (Format) {
                case InfoFormat.CapLimits: {
                    UpdateTextCapLimits(fc.PositioningSupported, fc.AbsoluteSeekSupported);
                    break;
                }
                case InfoFormat.VideoBasis: {
                    // The codec name fills the stream part of the combined basis text.
                    SetVideoBasisText(fc.PixelVideoSize, fc.PixelAspectRatio, fc.Interlaced, fc.Fps, fc.Duration, fc.VideoCodec);
                    break;
                }
                case InfoFormat.VideoMetric: {
                    SetVideoMetricText(fc.PixelVideoSize, fc.PixelAspectRatio, fc.Interlaced);
                    break;
                }
                case InfoFormat.Fps: {
                    SetFpsText(fc.Fps);
                    break;
                }
                case InfoFormat.Duration: {
                    SetDurationText(fc.Fps, fc.Duration);
                    break;
                }
                case InfoFormat.VideoType: {
                    SetVideoTypeText(fc.VideoType);
                    break;
                }
                case InfoFormat.AudioType: {
                    SetAudioTypeText(fc.AudioType);
                    break;
                }
                case InfoFormat.VideoCodec: {
                    SetVideoCodecText(fc.VideoCodec);
                    break;
                }
                case InfoFormat.AudioCodec: {
                    SetAudioCodecText(fc.AudioCodec);
                    break;
                }
                case InfoFormat.Stream: {
                    SetStreamText(fc.Stream);
                    break;
                }
                case InfoFormat.Splitter: {
                    // Goes through SetStreamText, which gives the same "?" for an empty value that
                    // SetSplitterText would.
                    SetStreamText(fc.Splitter);
                    break;
                }
                case InfoFormat.FieldOrder: {
                    SetFieldOrderText(fc.FieldOrder);
                    break;
                }
                // There is no pixel-aspect text for this format, so the current text is kept;
                // Label* formats likewise fall through with no change.
                case InfoFormat.PixelAspectRatio: {
                    break;
                }
            }
        }

        /// <summary>
        /// Passes the click on as this control's LinkClicked, with this control as sender and empty
        /// event data, so subscribers never see the inner link label.
        /// </summary>
        private void kryptonLinkLabel_LinkClicked(object sender, EventArgs e) {
            OnLinkClicked(EventArgs.Empty);
        }
    }
}
