using System;

namespace DirectShowLib.Conversion.Ati {
    /// <summary>
    /// ATI Avivo Converter 動画エンコーダー設定の編集可能な値を保持します．
    /// </summary>
    public class AtiAvivoVideoEncoderConfig : AtiAvivoConfig {
        /// <summary>
        /// 識別子を取得します．
        /// </summary>
        public static readonly string UniqueID = "AtiAvivoVideoEncoder";
        /// <summary>
        /// H.264 High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264, AtiAvivoVideoQuality.High);
        /// <summary>
        /// H.264 Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// H.264 Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// H.264 (iPod) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_IPod_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_IPod, AtiAvivoVideoQuality.High);
        /// <summary>
        /// H.264 (iPod) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_IPod_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_IPod, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// H.264 (iPod) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_IPod_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_IPod, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// H.264 (iPod HiRes) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_IPod_HiRes_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_IPod_HiRes, AtiAvivoVideoQuality.High);
        /// <summary>
        /// H.264 (iPod HiRes) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_IPod_HiRes_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_IPod_HiRes, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// H.264 (iPod HiRes) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_IPod_HiRes_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_IPod_HiRes, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// H.264 (SonyPSP) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_SonyPSP_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_SonyPSP, AtiAvivoVideoQuality.High);
        /// <summary>
        /// H.264 (SonyPSP) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_SonyPSP_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_SonyPSP, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// H.264 (SonyPSP) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetH264_SonyPSP_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.H264_SonyPSP, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// Mpeg-2 High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2, AtiAvivoVideoQuality.High);
        /// <summary>
        /// Mpeg-2 Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// Mpeg-2 Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// Mpeg-2 (DVD) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_DVD_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2_DVD, AtiAvivoVideoQuality.High);
        /// <summary>
        /// Mpeg-2 (DVD) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_DVD_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2_DVD, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// Mpeg-2 (DVD) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_DVD_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2_DVD, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// Mpeg-2 (SVCD) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_SVCD_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2_SVCD, AtiAvivoVideoQuality.High);
        /// <summary>
        /// Mpeg-2 (SVCD) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_SVCD_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2_SVCD, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// Mpeg-2 (SVCD) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg2_SVCD_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg2_SVCD, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// Mpeg-4 High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4, AtiAvivoVideoQuality.High);
        /// <summary>
        /// Mpeg-4 Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// Mpeg-4 Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// Mpeg-4 (DivX) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_DivX_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4_DivX, AtiAvivoVideoQuality.High);
        /// <summary>
        /// Mpeg-4 (DivX) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_DivX_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4_DivX, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// Mpeg-4 (DivX) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_DivX_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4_DivX, AtiAvivoVideoQuality.Low);
        /// <summary>
        /// Mpeg-4 (SonyPSP) High 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_SonyPSP_High = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4_SonyPSP, AtiAvivoVideoQuality.High);
        /// <summary>
        /// Mpeg-4 (SonyPSP) Med 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_SonyPSP_Med = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4_SonyPSP, AtiAvivoVideoQuality.Med);
        /// <summary>
        /// Mpeg-4 (SonyPSP) Low 規格 の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig PresetMpeg4_SonyPSP_Low = new AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat.Mpeg4_SonyPSP, AtiAvivoVideoQuality.Low);

        /// <summary>
        /// プリセットとして扱うメンバ一覧を配列で返します．
        /// </summary>
        public static readonly AtiAvivoVideoEncoderConfig[] Presets = new AtiAvivoVideoEncoderConfig[] {
                    AtiAvivoVideoEncoderConfig.PresetH264_High,
                    AtiAvivoVideoEncoderConfig.PresetH264_Med,
                    AtiAvivoVideoEncoderConfig.PresetH264_Low,
                    AtiAvivoVideoEncoderConfig.PresetH264_IPod_High,
                    AtiAvivoVideoEncoderConfig.PresetH264_IPod_Med,
                    AtiAvivoVideoEncoderConfig.PresetH264_IPod_Low,
                    AtiAvivoVideoEncoderConfig.PresetH264_IPod_HiRes_High,
                    AtiAvivoVideoEncoderConfig.PresetH264_IPod_HiRes_Med,
                    AtiAvivoVideoEncoderConfig.PresetH264_IPod_HiRes_Low,
                    AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_High,
                    AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_Med,
                    AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_Low,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_High,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_Med,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_Low,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_DVD_High,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_DVD_Med,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_DVD_Low,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_SVCD_High,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_SVCD_Med,
                    AtiAvivoVideoEncoderConfig.PresetMpeg2_SVCD_Low,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_High,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_Med,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_Low,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_DivX_High,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_DivX_Med,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_DivX_Low,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_SonyPSP_High,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_SonyPSP_Med,
                    AtiAvivoVideoEncoderConfig.PresetMpeg4_SonyPSP_Low,
                };

        /// <summary>
        /// クラスを作成します．
        /// </summary>
        /// <param name="format">ビデオフォーマットを指定します．</param>
        /// <param name="quality">ビデオ品質を指定します．</param>
        public AtiAvivoVideoEncoderConfig(AtiAvivoVideoFormat format, AtiAvivoVideoQuality quality) {
            // Both the format and the quality become parts of the resource name, so every format
            // and quality pair needs its own embedded resource.
            this.Format = format;
            // Renaming a member of either enum changes the resource names it looks up.
            this.Quality = quality;
        }

        /// <summary>
        /// ビデオフォーマットを取得します．
        /// </summary>
        public AtiAvivoVideoFormat Format { get; private set; }

        /// <summary>
        /// ビデオ画質の識別子を取得します．
        /// </summary>
        public AtiAvivoVideoQuality Quality { get; private set; }

        /// <summary>
        /// プリセットリソースのユニーク化された名前を作成します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>プリセットリソースのユニーク化された名前を返します。</returns>
        public string GetPresetUniqueName(int generation) {
            // With generation 1, format Mpeg2_DVD and quality Med, the name is
            // "Preset1AtiAvivoVideoEncoderMpeg2_DVDMed".
            return PresetUniqueName(generation, UniqueID, Format.ToString(), Quality.ToString());
        }

        /// <summary>
        /// プリセットリソースからストリームを取得する処理を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>取得に失敗した場合は null を、それ以外はストリームを返します。</returns>
        public MemoryIStream GetPresetResourceStream(int generation) {
            // Returns null when this format and quality pair has no resource for the given
            // generation.
            return PresetResourceStream(generation, UniqueID, Format.ToString(), Quality.ToString());
        }
        /// <summary>
        /// プリセットリソースのディクショナリのエントリが存在するかどうかを判定を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>オブジェクトがプリセットリソース内に存在する場合は true を、それ以外は false を返します。</returns>
        public bool ExistsPresetResource(int generation) {
            // Lets callers hide format and quality pairs that have no preset for the installed
            // generation before trying to apply one.
            return AtiAvivoConfig.ExistsPresetResourceObject(generation, UniqueID, Format.ToString(), Quality.ToString());
        }
        /// <summary>
        /// プリセットリソースのデータをフィルタに適応させる処理を実行します。
        /// </summary>
        /// <param name="filter">処理対象となる フィルタの参照を指定します。</param>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>成功した場合 0 を返しますが、取得に失敗した場合は 0x80070002 (ファイルが見つからない) を返します。</returns>
        public int ApplyPresetResource(IBaseFilter filter, int generation) {
            // Returns 0x80070002 when this pair has no preset for the generation, or otherwise the
            // result of the filter load.
            return ApplyPresetResource(filter, generation, UniqueID, Format.ToString(), Quality.ToString());
        }

    }
}
