/*
 * Pairs a filter's class ID with its name and defines equality and hashing over both fields, so
 * instances can serve as keys in hashed collections or be found in lists by value.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib.Conversion {
    /// <summary>
    /// 比較情報を含むためのクラスです。
    /// </summary>
    [DebuggerDisplay("Name={Name} CLSID={Clsid}")]
    public class WeightCompareInfo {
        /// <summary>
        /// フィルタの CLSID を保持するメンバです。
        /// </summary>
        public Guid Clsid;
        /// <summary>
        /// フィルタの名前を保持するメンバです。
        /// </summary>
        public string Name;
        /// <summary>
        /// 比較処理を実行し、結果を返却します。
        /// </summary>
        /// <param name="obj">比較対象のオブジェクトを指定します。</param>
        /// <returns>一致した場合は <c>true</c> を、一致しない場合は <c>false</c> を返します。</returns>
        public override bool Equals(object obj) {
            if (obj is WeightCompareInfo) {
                WeightCompareInfo objx = (WeightCompareInfo)obj;
                return this.Clsid == objx.Clsid
                    && this.Name == objx.Name;
            }
            // Any other object, including null, falls back to the base reference comparison.
            return base.Equals(obj);
        }
        /// <summary>
        /// このインスタンスのハッシュコードを返却します。
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            int hash = 0;
            // Hashes of the class ID and name are added, wrapping in the default unchecked
            // context; a null name adds nothing, which matches Equals treating two null names as
            // equal.
            hash += Clsid.GetHashCode();
            if (Name != null)
                hash += Name.GetHashCode();
            return hash;
        }

    }

}
