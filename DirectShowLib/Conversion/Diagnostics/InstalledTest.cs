/*
 * Records the version range a piece of software must have and lazily checks the installed DLL's
 * file version against it. The DLL is located either through a COM class ID looked up in the
 * registry or through a file name resolved against the current and system directories. The first
 * read of CurrentVersion or Available runs Check once and caches both results, while Name,
 * MinVersion, MaxVersion and Generation are fixed at construction. Any exception raised during the
 * check is written to Trace and leaves Available false.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DirectShowLib.Conversion.Diagnostics {
    /// <summary>
    /// DirectShow ソフトウェアの情報を保持します。
    /// </summary>
    [DebuggerDisplay("{Name}: {Kind} {MinVersion} .. {MaxVersion} Available={Available} CurrentVersion={CurrentVersion} Generation={Generation}")]
    public class InstalledTest {
        /// <summary>
        /// Set at the start of Check, so the check runs at most once per instance, even when it
        /// fails.
        /// </summary>
        bool Checked;

        /// <summary>
        /// Stays false until CheckFileName finds a version inside the range.
        /// </summary>
        bool mAvailable;
        /// <summary>
        /// ソフトウェア名を取得します。
        /// </summary>
        public string Name {
            [DebuggerStepThrough()]
            get { return mName; }
        }
        string mName;
        /// <summary>
        /// DataKind を取得します。
        /// </summary>
        DataKind Kind;
        /// <summary>
        /// クラスID を取得します。
        /// </summary>
        Guid Clsid;
        /// <summary>
        /// ファイル名を取得します。
        /// </summary>
        string FileName;
        /// <summary>
        /// 最小バージョン番号を取得します。
        /// </summary>
        public Version MinVersion {
            [DebuggerStepThrough()]
            get { return mMinVersion; }
        }
        Version mMinVersion;
        /// <summary>
        /// 最大バージョン番号を取得します。
        /// </summary>
        public Version MaxVersion {
            [DebuggerStepThrough()]
            get { return mMaxVersion; }
        }
        Version mMaxVersion;

        /// <summary>
        /// 現在のインストールされているバージョン番号を取得します。
        /// </summary>
        public Version CurrentVersion {
            get {
                // Reading this first runs the check; the value stays null if the registry gave no
                // file name or an exception occurred before CheckFileName stored the version.
                if (!Checked)
                    Check();
                return mCurrentVersion;
            }
        }
        Version mCurrentVersion;

        /// <summary>
        /// バージョン範囲が有効かどうかを取得します。
        /// </summary>
        public bool Available {
            get {
                if (!Checked)
                    Check();
                return mAvailable;
            }
        }

        /// <summary>
        /// ソフトウェアがインストールされているが使用不可能かどうかを取得します。
        /// </summary>
        public bool InstalledButNotAvailable {
            get {
                return !Available && CurrentVersion != null;
            }
        }

        /// <summary>
        /// 世代番号を取得します。
        /// </summary>
        public int Generation {
            [DebuggerStepThrough()]
            get { return mGeneration; }
        }
        int mGeneration;

        /// <summary>
        /// Kind を指定します。
        /// </summary>
        public enum DataKind {
            /// <summary>
            /// クラスIDを指定します。
            /// </summary>
            Guid,
            /// <summary>
            /// DLLのファイル名を指定します。
            /// </summary>
            FileName,
        }

        /// <summary>
        /// クラスを作成します。
        /// </summary>
        /// <param name="name">ソフトウェア名を指定します。</param>
        /// <param name="clsid">ターゲットクラスIDを指定します。</param>
        /// <param name="minVersion">最小バージョン番号を指定します。</param>
        /// <param name="maxVersion">最大バージョン番号を指定します。</param>
        public InstalledTest(string name, Guid clsid, Version minVersion, Version maxVersion, int generation) {
            // An empty class ID is rejected here, because Check would have nothing to look up in
            // the registry.
            if (clsid == Guid.Empty)
                throw new System.NullReferenceException("clsid");
            this.mName = name;
            Kind = DataKind.Guid;
            Clsid = clsid;
            this.mMinVersion = minVersion;
            this.mMaxVersion = maxVersion;
            this.mGeneration = generation;
        }

        /// <summary>
        /// クラスを作成します。
        /// </summary>
        /// <param name="name">ソフトウェア名を指定します。</param>
        /// <param name="clsid">ターゲットクラスIDを指定します。</param>
        /// <param name="minVersion">最小バージョン番号を指定します。</param>
        /// <param name="maxVersion">最大バージョン番号を指定します。</param>
        public InstalledTest(string name, Guid clsid, Version minVersion, Version maxVersion)
            : this(name, clsid, minVersion, maxVersion, 1) {
        }

        /// <summary>
        /// クラスを作成します。
        /// </summary>
        /// <param name="name">ソフトウェア名を指定します。</param>
        /// <param name="kind">DataKindを指定します。</param>
        /// <param name="str">str に指定した文字列をKindのデータ種別で比較します。</param>
        /// <param name="minVersion">最小バージョン番号を指定します。</param>
        /// <param name="maxVersion">最大バージョン番号を指定します。</param>
        public InstalledTest(string name, DataKind kind, string str, Version minVersion, Version maxVersion, int generation) {
            if (string.IsNullOrEmpty(str))
                throw new System.NullReferenceException("str");

            this.mName = name;
            Kind = kind;
            // This constructor accepts only the FileName kind; a Guid-kind instance must come from
            // the constructor that takes a Guid.
            switch (kind) {
              case DataKind.FileName:
                FileName = str;
                break;
              case DataKind.Guid:
              default:
                throw new System.NotSupportedException(kind.ToString());
            }
            this.mMinVersion = minVersion;
            this.mMaxVersion = maxVersion;
            this.mGeneration = generation;
        }

        /// <summary>
        /// クラスを作成します。
        /// </summary>
        /// <param name="name">ソフトウェア名を指定します。</param>
        /// <param name="kind">DataKindを指定します。</param>
        /// <param name="str">str に指定した文字列をKindのデータ種別で比較します。</param>
        /// <param name="minVersion">最小バージョン番号を指定します。</param>
        /// <param name="maxVersion">最大バージョン番号を指定します。</param>
        public InstalledTest(string name, DataKind kind, string str, Version minVersion, Version maxVersion)
            : this(name, kind, str, minVersion, maxVersion, 1) {
        }


        void Check() {
            // Marked before the work, so a check that throws is not retried on later reads.
            Checked = true;
            try {
                switch (Kind) {
                  case DataKind.Guid:
                      {
                          string fileName = DirectShowLib.Diagnostics.DsRegistry.FileNameOfGuidObject(Clsid);
                          // With no registered file name, mAvailable stays false and
                          // mCurrentVersion stays null.
                          if (!string.IsNullOrEmpty(fileName))
                              mAvailable = CheckFileName(fileName);
                      }
                    break;
                  case DataKind.FileName:
                    mAvailable = CheckFileName(FileName);
                    break;
                  default:
                    throw new System.NotSupportedException(Kind.ToString());
                }
            } catch (Exception ex) {
                // Failures such as a file that cannot be found end here and mark the software
                // unavailable.
                Trace.WriteLine(ex.Message);
                mAvailable = false;
            }
        }

        bool CheckFileName(string FileName) {
            bool success = true;
            FileVersionInfo software = DllVersionInfo(FileName);
            // The four file version parts form the compared version, e.g. major 8, minor 12, build
            // 0 and private 3 give 8.12.0.3.
            var currentVersion = new Version(software.FileMajorPart, software.FileMinorPart, software.FileBuildPart, software.FilePrivatePart);
            mCurrentVersion = currentVersion;
            if (mMinVersion != null && !mMinVersion.IsEmpty) {
                int cmpMin = currentVersion.CompareTo(mMinVersion);
                if (cmpMin < 0)
                    success = false;
            }
            if (mMaxVersion != null && !mMaxVersion.IsEmpty) {
                int cmpMax = currentVersion.CompareTo(mMaxVersion);
                if (cmpMax > 0)
                    success = false;
            }
            return success;
        }

        FileVersionInfo DllVersionInfo(string fileName) {
            // Rooted paths are used as given; only relative names are searched for.
            if (!Path.IsPathRooted(fileName))
                fileName = AbsoluteDllFileName(fileName);
            return FileVersionInfo.GetVersionInfo(fileName);
        }
        /// <summary>
        /// Tries the name as given, then under Environment.CurrentDirectory, then under the system
        /// directory; if none exists the name is returned unchanged, and GetVersionInfo then
        /// throws, which Check catches.
        /// </summary>
        string AbsoluteDllFileName(string fileName) {
            if (File.Exists(fileName)) {
                return fileName;
            }
            string currDir = Path.Combine(Environment.CurrentDirectory, fileName);
            if (File.Exists(currDir)) {
                return currDir;
            }
            string sysDir = Path.Combine(Environment.SystemDirectory, fileName);
            if (File.Exists(sysDir)) {
                return sysDir;
            }
            return fileName;
        }

    }
}
