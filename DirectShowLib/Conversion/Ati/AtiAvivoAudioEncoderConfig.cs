using System;

namespace DirectShowLib.Conversion.Ati {
    /// <summary>
    /// ATI Avivo Converter 音声エンコーダー設定の編集可能な値を保持します．
    /// </summary>
    public class AtiAvivoAudioEncoderConfig : AtiAvivoConfig {
        /// <summary>
        /// 識別子を取得します．
        /// </summary>
        public static readonly string UniqueID = "AtiAvivoAudioEncoder";
        /// <summary>
        /// DVD 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetDVD = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.DVD);
        /// <summary>
        /// DVD (LPCM) 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetDVD_LPCM = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.DVD_LPCM);
        /// <summary>
        /// Mpeg-1 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetMpeg1 = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.Mpeg1);
        /// <summary>
        /// Mpeg-1 (Layer3) 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetMpeg1_Layer3 = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.Mpeg1_Layer3);
        /// <summary>
        /// Mpeg-4 (AAC) 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetMpeg4_AAC = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.Mpeg4_AAC);
        /// <summary>
        /// Super VCD 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetSVCD = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.SVCD);
        /// <summary>
        /// VideoCD 規格 の設定情報を取得します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig PresetVideoCD = new AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat.VideoCD);

        /// <summary>
        /// プリセットとして扱うメンバ一覧を配列で返します．
        /// </summary>
        public static readonly AtiAvivoAudioEncoderConfig[] Presets = new AtiAvivoAudioEncoderConfig[] {
                AtiAvivoAudioEncoderConfig.PresetDVD,
                AtiAvivoAudioEncoderConfig.PresetDVD_LPCM,
                AtiAvivoAudioEncoderConfig.PresetMpeg1,
                AtiAvivoAudioEncoderConfig.PresetMpeg1_Layer3,
                AtiAvivoAudioEncoderConfig.PresetMpeg4_AAC,
                AtiAvivoAudioEncoderConfig.PresetSVCD,
                AtiAvivoAudioEncoderConfig.PresetVideoCD,
            };

        /// <summary>
        /// クラスを作成します．
        /// </summary>
        /// <param name="format">音声フォーマットを指定します．</param>
        public AtiAvivoAudioEncoderConfig(AtiAvivoAudioFormat format) {
            // The format name is the identifier part of the resource name, so renaming an enum
            // member requires renaming its resources.
            this.Format = format;
        }

        /// <summary>
        /// 音声フォーマットを取得します．
        /// </summary>
        public AtiAvivoAudioFormat Format { get; private set; }

        /// <summary>
        /// プリセットリソースのユニーク化された名前を作成します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>プリセットリソースのユニーク化された名前を返します。</returns>
        public string GetPresetUniqueName(int generation) {
            // No second identifier is passed, so the name has the form
            // "Preset{generation}AtiAvivoAudioEncoder{Format}".
            return PresetUniqueName(generation, UniqueID, Format.ToString(), null);
        }

        /// <summary>
        /// プリセットリソースからストリームを取得する処理を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>取得に失敗した場合は null を、それ以外はストリームを返します。</returns>
        public MemoryIStream GetPresetResourceStream(int generation) {
            // Returns null when this format has no resource for the given generation.
            return PresetResourceStream(generation, UniqueID, Format.ToString(), null);
        }
        /// <summary>
        /// プリセットリソースのディクショナリのエントリが存在するかどうかを判定を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>オブジェクトがプリセットリソース内に存在する場合は true を、それ以外は false を返します。</returns>
        public bool ExistsPresetResource(int generation) {
            // Lets callers hide formats that have no preset for the installed generation before
            // trying to apply one.
            return AtiAvivoConfig.ExistsPresetResourceObject(generation, UniqueID, Format.ToString(), null);
        }
        /// <summary>
        /// プリセットリソースのデータをフィルタに適応させる処理を実行します。
        /// </summary>
        /// <param name="filter">処理対象となる フィルタの参照を指定します。</param>
        /// <param name="generation">世代番号を指定します。</param>
        /// <returns>成功した場合 0 を返しますが、取得に失敗した場合は 0x80070002 (ファイルが見つからない) を返します。</returns>
        public int ApplyPresetResource(IBaseFilter filter, int generation) {
            // Returns 0x80070002 when this format has no preset for the generation, or otherwise
            // the result of the filter load.
            return ApplyPresetResource(filter, generation, UniqueID, Format.ToString(), null);
        }

    }

}
