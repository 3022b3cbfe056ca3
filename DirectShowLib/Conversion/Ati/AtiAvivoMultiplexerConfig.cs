using System;

namespace DirectShowLib.Conversion.Ati {
    /// <summary>
    /// ATI Avivo Converter 多重化．編集可能なオブジェクトへの設定情報を保持します．
    /// </summary>
    public class AtiAvivoMultiplexerConfig : AtiAvivoConfig {
        /// <summary>
        /// 識別子を取得します．
        /// </summary>
        public static readonly string UniqueID = "AtiAvivoMultiplexer";
        /// <summary>
        /// MPEG 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetMpeg = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.Mpeg);
        /// <summary>
        /// ASF 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetASF = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.ASF);
        /// <summary>
        /// AVI 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetAVI = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.AVI);
        /// <summary>
        /// DVD 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetDVD = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.DVD);
        /// <summary>
        /// Mpeg-4 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetMP4 = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.MP4);
        /// <summary>
        /// Mpeg-4 (SonyPSP 用) 多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetMP4_SonyPSP = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.MP4_SonyPSP);
        /// <summary>
        /// HD用 Mpeg-2 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetMpeg2_HD = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.Mpeg2_HD);
        /// <summary>
        /// Super VCD 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetSVCD = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.SVCD);
        /// <summary>
        /// VideoCD 用多重化の設定情報を保持します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig PresetVCD = new AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode.VCD);

        /// <summary>
        /// デフォルトで保持する 多重化の設定情報の配列を返します．
        /// </summary>
        public static readonly AtiAvivoMultiplexerConfig[] Presets = new AtiAvivoMultiplexerConfig[] {
                PresetMpeg,
                PresetASF,
                PresetAVI,
                PresetDVD,
                PresetMP4,
                PresetMP4_SonyPSP,
                PresetMpeg2_HD,
                PresetSVCD,
                PresetVCD,
            };

        /// <summary>
        /// クラスを作成します．
        /// </summary>
        /// <param name="mode">ビデオフォーマットを指定します．</param>
        public AtiAvivoMultiplexerConfig(AtiAvivoMultiplexerMode mode) {
            // The mode name is the identifier part of the resource name, so renaming an enum
            // member requires renaming its resources.
            this.Mode = mode;
        }

        /// <summary>
        /// ビデオフォーマットを取得します．
        /// </summary>
        public AtiAvivoMultiplexerMode Mode { get; private set; }

        /// <summary>
        /// プリセットリソースのユニーク化された名前を作成します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>プリセットリソースのユニーク化された名前を返します。</returns>
        public string GetPresetUniqueName(int generation) {
            // No second identifier is passed, so the name has the form
            // "Preset{generation}AtiAvivoMultiplexer{Mode}".
            return PresetUniqueName(generation, UniqueID, Mode.ToString(), null);
        }

        /// <summary>
        /// プリセットリソースからストリームを取得する処理を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>取得に失敗した場合は null を、それ以外はストリームを返します。</returns>
        public MemoryIStream GetPresetResourceStream(int generation) {
            // Returns null when this mode has no resource for the given generation.
            return PresetResourceStream(generation, UniqueID, Mode.ToString(), null);
        }
        /// <summary>
        /// プリセットリソースのディクショナリのエントリが存在するかどうかを判定を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>オブジェクトがプリセットリソース内に存在する場合は true を、それ以外は false を返します。</returns>
        public bool ExistsPresetResource(int generation) {
            // Lets callers hide modes that have no preset for the installed generation before
            // trying to apply one.
            return AtiAvivoConfig.ExistsPresetResourceObject(generation, UniqueID, Mode.ToString(), null);
        }
        /// <summary>
        /// プリセットリソースのデータをフィルタに適応させる処理を実行します。
        /// </summary>
        /// <param name="filter">処理対象となる フィルタの参照を指定します。</param>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>成功した場合 0 を返しますが、取得に失敗した場合は 0x80070002 (ファイルが見つからない) を返します。</returns>
        public int ApplyPresetResource(IBaseFilter filter, int generation) {
            // Returns 0x80070002 when this mode has no preset for the generation, or otherwise the
            // result of the filter load.
            return ApplyPresetResource(filter, generation, UniqueID, Mode.ToString(), null);
        }

    }

}
