using System;
using System.IO;

namespace DirectShowLib.Conversion.Ati {
    /// <summary>
    /// ATI Avivo Converter 作成．編集可能なオブジェクトへの設定情報を保持します．
    /// </summary>
    public class AtiAvivoConfig {
        /// <summary>
        /// リソースごとの世代を取得します。
        /// </summary>
        public static readonly int[] ResourceGenerations = {
                1,
        };

        /// <summary>
        /// インストールしたバージョン番号 を取得します。
        /// </summary>
        public static int InstalledGeneration {
            get {
                // A value of -1 marks that the installed generation has not been read yet, so it
                // is fetched once and then cached.
                if (mInstalledGeneration < 0)
                    mInstalledGeneration = Diagnostics.CheckInstalled.AtiAvivoGeneration;
                return mInstalledGeneration;
            }
        }
        static int mInstalledGeneration = -1;

        /// <summary>
        /// プリセットリソースのユニーク化された名前を作成します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <param name="type">リソースの種別を指定します。</param>
        /// <param name="id0">識別子1を指定します。</param>
        /// <param name="id1">識別子2を指定します。省略可能です。</param>
        /// <returns>プリセットリソースのユニーク化された名前を返します。</returns>
        protected static string PresetUniqueName(int generation, string type, string id0, string id1) {
            // With generation 1, type "AtiAvivoVideoEncoder", id0 "H264" and id1 "High", the name
            // is "Preset1AtiAvivoVideoEncoderH264High". The parts are joined without separators,
            // so the ids must not run into each other ambiguously.
            if (id1 == null)
                return String.Format("Preset{0}{1}{2}", generation, type, id0);
            else
                return String.Format("Preset{0}{1}{2}{3}", generation, type, id0, id1);
        }

        /// <summary>
        /// 埋め込みプリセットリソースのオブジェクト取得を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <param name="type">リソースの種別を指定します。</param>
        /// <param name="id0">識別子1を指定します。</param>
        /// <param name="id1">識別子2を指定します。省略可能です。</param>
        /// <returns>取得したオブジェクトを返しますが、失敗した場合は null を返します。</returns>
        protected static object PresetResourceObject(int generation, string type, string id0, string id1) {
            string uniqueName = PresetUniqueName(generation, type, id0, id1);
            // Returns null when no resource has that name, which the callers below treat as a
            // missing preset.
            return Properties.Resources.ResourceManager.GetObject(uniqueName, Properties.Resources.Culture);
        }

        /// <summary>
        /// プリセットリソースのオブジェクトが存在するかどうかを判定を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <param name="type">リソースの種別を指定します。</param>
        /// <param name="id0">識別子1を指定します。</param>
        /// <param name="id1">識別子2を指定します。省略可能です。</param>
        /// <returns>オブジェクトがプリセットリソース内に存在する場合は true を、それ以外は false を返します。</returns>
        protected static bool ExistsPresetResourceObject(int generation, string type, string id0, string id1) {
            return PresetResourceObject(generation, type, id0, id1) != null;
        }

        /// <summary>
        /// プリセットリソースからストリームを取得する処理を実行します。
        /// </summary>
        /// <param name="generation">世代番号を指定します。</param>
        /// <param name="type">リソースの種別を指定します。</param>
        /// <param name="id0">識別子1を指定します。</param>
        /// <param name="id1">識別子2を指定します。省略可能です。</param>
        /// <returns>取得に失敗した場合は null を、それ以外はストリームを返します。</returns>
        protected static MemoryIStream PresetResourceStream(int generation, string type, string id0, string id1) {
            object obj = PresetResourceObject(generation, type, id0, id1);
            if (obj == null)
                return null;
            // Preset resources are expected to be byte arrays; any other resource type throws an
            // invalid cast here.
            byte[] bytes = (byte[])obj;
            return new MemoryIStream(bytes, 0, bytes.Length, false, true);
        }

        /// <summary>
        /// ストリーム内のデータをフィルタに適応させる処理を実行します。
        /// </summary>
        /// <param name="filter">対象となる ＡＴＩ Avivo Converter フィルタの参照を指定します。</param>
        /// <param name="stream">適用するデータを保持したストリームを指定します。</param>
        /// <returns>成功した場合 0 を返します。</returns>
        public static int ApplySettings(IBaseFilter filter, MemoryIStream stream) {
            IPersistStream persistStream = (IPersistStream)filter;
            // The stream is rewound first so that a stream already read or written is loaded from
            // its start.
            stream.Seek(0L, SeekOrigin.Begin);
            // The filter must implement IPersistStream, or the cast above throws instead of
            // returning an error code.
            int hr = persistStream.Load(stream);
            return hr;
        }

        /// <summary>
        /// フィルタから現在の設定をストリームに読み取る処理を実行します。
        /// </summary>
        /// <param name="filter">対象となる ＡＴＩ Avivo Converter フィルタの参照を指定します。</param>
        /// <param name="stream">設定を受け取るストリームを指定します。</param>
        /// <returns>成功した場合 0 を返します。</returns>
        public static int ReadSettings(IBaseFilter filter, out MemoryIStream stream) {
            IPersistStream persistStream = (IPersistStream)filter;
            stream = new MemoryIStream();
            // The true argument asks the filter to clear its dirty flag once the save is done.
            int hr = persistStream.Save(stream, true);
            return hr;
        }

        /// <summary>
        /// プリセットリソースのデータをフィルタに適応させる処理を実行します。
        /// </summary>
        /// <param name="filter">対象となる ＡＴＩ Avivo Converter フィルタの参照を指定します。</param>
        /// <param name="generation">世代番号を指定します。</param>
        /// <param name="type">リソースの種別を指定します。</param>
        /// <param name="id0">識別子1を指定します。</param>
        /// <param name="id1">識別子2を指定します。省略可能です。</param>
        /// <returns>成功した場合 0 を返しますが、取得に失敗した場合は 0x80070002 (ファイルが見つからない) を返します。</returns>
        protected static int ApplyPresetResource(IBaseFilter filter, int generation, string type, string id0, string id1) {
            int hr;
            MemoryIStream stream = PresetResourceStream(generation, type, id0, id1);
            if (stream == null) {
                // A missing preset is reported as an HRESULT for file not found, so callers can
                // handle it like a failed load.
                hr = unchecked((int)0x80070002);    // ファイルが見つからない
            }
            else {
                hr = ApplySettings(filter, stream);
            }
            return hr;
        }

    }

}
