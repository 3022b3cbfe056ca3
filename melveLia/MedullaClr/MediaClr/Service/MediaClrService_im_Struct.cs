using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// 메디아 클립, 컨테이너 항목 정보
    /// </summary>
    [DebuggerDisplay("OriginalGID:{OriginalGID}  CurrentGID:{CurrentGID}")]
    public class ImportMediaClipInfo
    {
        /// <summary>
        /// 파일에서의 가장-최초 GID
        ///  - 전역적으로 유일
        /// </summary>
        public Guid OriginalGID;
        /// <summary>
        /// 현재 사용중인 GID
        ///  - 중복될 수 있음, DUPLICATE, 또는 ExistGID
        /// </summary>
        public Guid CurrentGID;
        /// <summary>
        /// 컨테이너 항목 조회 관계
        /// </summary>
        public Guid ContainerItemKey;
    }
    public class ImportMediaClipCollectionInfo
    {
        /// <summary>
        /// 가져온 클립정보 배열
        /// </summary>
        public ImportMediaClipInfo[] ClipInfos;
        /// <summary>
        /// ClipInfos 중 이미 존재하는 불러주소(GUID) 를 무시, 가져오기 작업이 진행
        /// </summary>
        public bool IgnoreExistClips = false;
        /// <summary>
        /// ClipInfos 중 새로운 불러주소(GUID) 를 무시, 가져오기 작업이 진행
        ///  - 부분 가져오기에 사용
        /// </summary>
        public bool IgnoreNewClips = false;
        /// <summary>
        /// 추가된 첫번째 클립을 활성 클립으로 선택
        ///  - 클립이 추가되지 않아도 CaretClip 을 조정
        ///  - 시작이 Nil 인 경우 캐럿을 조정하지 않는다
        /// </summary>
        public bool SetCaretClip = false;
        /// <summary>
        /// 가져오기 수행중에 확장 데이타를 저장
        /// </summary>
        public Dictionary<Guid, object> Meta = null;
        /// <summary>
        /// 작업진행 대리자
        /// </summary>
        public AsyncTaskProgress Progress;
        /// <summary>
        /// MetaTable 에 임시 데이타를 저장
        ///  - key 가 이미 존재한다면 overwrite 를 수행
        /// </summary>
        /// <param name="key">키</param>
        /// <param name="v">데이타</param>
        /// <param name="overwrite">덮어씌우기</param>
        public void SetMetaObject(Guid key, object v, bool overwrite)
        {
            if (Meta == null)
                Meta = new Dictionary<Guid, object>();

            // When overwrite is false, an existing value is kept without any error, so the first
            // value written wins.
            if (Meta.ContainsKey(key))
            {
                if (overwrite == true)
                    Meta[key] = v;
            }
            else
                Meta.Add(key, v);
        }
        /// <summary>
        /// MetaTable 에서 임시 데이타를 검색
        /// </summary>
        /// <param name="key">키</param>
        /// <returns>데이타, 또는 null</returns>
        public object FindMetaObject(Guid key)
        {
            // Returns null both when the key is missing and when the stored value is null; callers
            // cannot tell these apart.
            if (Meta != null && Meta.ContainsKey(key) == true)
                return Meta[key];

            return null;
        }
        /// <summary>
        /// MetaTable 에서 임시 데이타(Set 타입)를 검색
        /// </summary>
        /// <param name="key">키</param>
        /// <returns>Set 오브젝트</returns>
        public Dictionary<Guid, object> GetMetaObjectSet(Guid key)
        {
            // Meta is created lazily, so even a lookup through this method allocates the table and
            // adds an empty set under the key.
            if (Meta == null)
                Meta = new Dictionary<Guid, object>();

            if (Meta.ContainsKey(key) == false)
                Meta.Add(key, new Dictionary<Guid, object>());
            
            // The cast throws InvalidCastException if the key already holds something that is not
            // a Dictionary<Guid, object>, for example a text value stored with SetMetaText.
            return (Dictionary<Guid, object>)Meta[key];
        }
        /// <summary>
        /// MetaTable 에 임시 데이타(String 타입)를 설정
        ///  - key 가 이미 존재한다면 overwrite 를 수행
        /// </summary>
        /// <param name="key">키</param>
        /// <param name="v">데이타</param>
        public void SetMetaText(Guid key, string v)
        {
            SetMetaObject(key, v, true);
        }
        /// <summary>
        /// MetaTable 에서 임시 데이타(String 타입)를 검색
        /// </summary>
        /// <param name="key">키</param>
        /// <returns>String 오브젝트</returns>
        public string GetMetaText(Guid key)
        {
            // A value that is not a string comes back as null rather than throwing.
            return FindMetaObject(key) as string;
        }
        /// <summary>
        /// key 가 유지하는 SET 에 아이템 추가, 복사
        ///  - 입력된 key 가 Set 오브젝트가 아닌 경우 새로 작성된다
        ///  - 이미 key 의 Set 이 setID 를 포함하는 경우 아무 처리도 하지 않는다
        ///  - 추가되는 아이템의 값은 null
        /// </summary>
        /// <param name="key">설정 키</param>
        /// <param name="setID">설정 대상</param>
        public void AddMetaGuidSetItem(Guid key, Guid setID)
        {
            Dictionary<Guid, object> set = GetMetaObjectSet(key);
            // An id already present in the set is skipped without any error.
            if (set.ContainsKey(setID) == false)
                set.Add(setID, null);
        }
        /// <summary>
        /// MetaTable 에 임시 데이타(Set 타입) 외부로 출력
        /// </summary>
        /// <param name="key">키</param>
        /// <returns>Set 의 Keys</returns>
        public Dictionary<Guid, object>.KeyCollection GetMetaGuidSetKeys(Guid key)
        {
            // This returns a live key view of the stored set. Adding an id to the same set while
            // looping over this view makes the loop throw.
            return GetMetaObjectSet(key).Keys;
        }
        /// <summary>
        /// Media.Meta_IgnoreNewClipsIDs 의 Meta 값으로 master에 무시된 클립 ID 추가, 복사
        /// </summary>
        /// <param name="clipID"></param>
        public void AddMeta_IgnoredNewClip(Guid clipID)
        {
            AddMetaGuidSetItem(MediaParam.Meta_IgnoreNewClipsIDs, clipID);
        }
        /// <summary>
        /// Media.Meta_IgnoreNewClipsIDs 의 Meta 값을 가져온다
        /// </summary>
        /// <returns>Key 리스트</returns>
        public Dictionary<Guid, object>.KeyCollection GetMeta_IgnoredNewClipIDs()
        {
            return GetMetaGuidSetKeys(MediaParam.Meta_IgnoreNewClipsIDs);
        }
        /// <summary>
        /// Media.Meta_NewClipsIDs 의 Meta 값으로 master에 추가된 클립 ID 추가, 복사
        /// </summary>
        /// <param name="clipID">클립ID</param>
        public void AddMeta_NewClip( Guid clipID)
        {
            AddMetaGuidSetItem(MediaParam.Meta_NewClipsIDs, clipID);
        }
        /// <summary>
        /// Media.Meta_NewClipsIDs 의 Meta 값을 가져온다
        /// </summary>
        /// <returns>Key 리스트</returns>
        public Dictionary<Guid, object>.KeyCollection GetMeta_NewClipIDs()
        {
            return GetMetaGuidSetKeys(MediaParam.Meta_NewClipsIDs);
        }
        /// <summary>
        /// 입력 배열을 GIDPair 입력 임시 팩토리를 만든다
        /// </summary>
        /// <param name="items">pair 항목들</param>
        /// <returns>완성된 GIDPairFactory</returns>
        public static Dictionary<Guid, ImportMediaClipInfo> MakeOriginalGIDMap(ImportMediaClipInfo[] items)
        {
            Dictionary<Guid, ImportMediaClipInfo> map = new Dictionary<Guid, ImportMediaClipInfo>();

            // A null array gives an empty map. A repeated OriginalGID makes Add throw
            // ArgumentException, and a null element throws NullReferenceException.
            if (items != null)
                foreach (ImportMediaClipInfo p in items)
                    map.Add(p.OriginalGID, p);

            return map;
        }
        /// <summary>
        /// 클립정보 배열에서 [OriginalGID] 의 클립을 찾는다
        /// </summary>
        /// <param name="items">검색대상</param>
        /// <param name="gid">검색할 GID</param>
        /// <returns>찾은 클립정보, 또는 null</returns>
        public static ImportMediaClipInfo FindClipInfoByOrigGID(ImportMediaClipInfo[] items, Guid gid)
        {
            // Unlike MakeOriginalGIDMap, a null items array here throws instead of being treated
            // as empty. The first match wins.
            foreach (ImportMediaClipInfo ci in items)
                if (ci.OriginalGID == gid)
                    return ci;

            return null;
        }

        /// <summary>
        /// 삽입할 위치의 인덱스 [-1 Nil 1..N Index}
        ///  - MasterClip 이 유지하는 클립 배열에 새로운 클립을 삽입할 위치를 지정한다
        /// </summary>
        public int InsertIndex = -1;
    }
    /// <summary>
    /// 메디아 클립, 컨테이너 항목 정보
    /// </summary>
    public class ExportMediaClipInfo
    {
        public string OutFileName;
        public string FileName;
        public Guid CryptType;
        public string CryptKey = null;
    }

    /// <summary>
    /// 메디아 클립정보 컬랙션
    /// </summary>
    public class ExportMediaClipCollectionInfo
    {
        /// <summary>
        /// 출력저장할 파일정보, 값이 존재하지 않는 경우 원본의 정보를 유지
        /// </summary>
        public Dictionary<Guid, ExportMediaClipInfo> ClipOverwrite = null;
        /// <summary>
        /// 차폐-파일의 메디아를 저장여부
        ///  - NULL(Ture) 로 설정되면 차폐된-컨테이너의 경우 출력 파일에 메디아를 저장하지 않는다 (기본값)
        ///  - true  내보내기파일에 메디아를 저장
        ///  - false 내보내기파일에 메디아를 저장하지 않음
        /// </summary>
        public Nullable<bool> ExportMediaEnabled = null;
        /// <summary>
        /// 작업진행 대리자
        /// </summary>
        public AsyncTaskProgress Progress;
    }
    /// <summary>
    /// 미디어 클립정보
    /// </summary>
    [DebuggerDisplay("FileName: {FileName}")]
    public class MediaClipPart
    {
        /// <summary>
        /// 클립 속성 정보
        /// </summary>
        private Dictionary<Guid, object> mProperties;
        /// <summary>
        /// 객체 생성자
        /// </summary>
        public MediaClipPart(string fileName)
        {
            mProperties = new Dictionary<Guid, object>();
            // A null or empty name leaves the name key out, so FileName reads back as null and
            // SerializeValue writes no name.
            if (String.IsNullOrEmpty(fileName) == false)
                FileName = fileName;
        }
        /// <summary>
        /// 객체 생성자
        /// </summary>
        public MediaClipPart()
            : this(null)
        {
        }
        /// <summary>
        /// 확장 속성 정보
        /// </summary>
        [XmlIgnore()]
        public Dictionary<Guid, object> Properties
        {
            get
            {
                if (mProperties == null)
                    mProperties = new Dictionary<Guid, object>();

                return mProperties;
            }
        }
        /// <summary>
        /// 클립 이름
        /// </summary>
        public string FileName
        {
            get
            {
                // A missing key gives null, but a key present with a non-string value throws on
                // the cast.
                if (Properties.ContainsKey(Medulla.ValueKey_Name) == false)
                    return null;

                return (string)Properties[Medulla.ValueKey_Name];
            }
            set
            {
                Properties[Medulla.ValueKey_Name] = value;
            }
        }
        /// <summary>
        /// 클립의 시작 시간 (캐럿 이동을 기준)
        ///  - Disabled: 불능 - 사용하지 않음
        ///  - Nil/Empty: 0시간(0분,0초,0프레임) - 기본값
        ///  - Drop/Timecode/Normal: 후행키 +1 프레임의 증가
        /// </summary>
        public TimeCode TimeCodeOffset
        {
            get
            {
                // A missing offset reads as TimeCode.Disabled, not as a zero timecode.
                if (Properties.ContainsKey(MediaParam.ValueType_TimeCodeOffsetProperty) == false)
                    return TimeCode.Disabled;

                return (TimeCode)Properties[MediaParam.ValueType_TimeCodeOffsetProperty];
            }
            set
            {
                Properties[MediaParam.ValueType_TimeCodeOffsetProperty] = value;
            }
        }
        public Guid FrameRotation
        {
            get
            {
                // A missing rotation reads as Guid.Empty, so an unset value and an explicit
                // Guid.Empty look the same to callers.
                if (Properties.ContainsKey(MediaParam.MediaFrameRotation) == false)
                    return Guid.Empty;

                return (Guid)Properties[MediaParam.MediaFrameRotation];
            }
            set
            {
                Properties[MediaParam.MediaFrameRotation] = value;
            }
        }
        public Guid FrameFlip
        {
            get
            {
                if (Properties.ContainsKey(MediaParam.MediaFrameFlip) == false)
                    return Guid.Empty;

                return (Guid)Properties[MediaParam.MediaFrameFlip];
            }
            set
            {
                Properties[MediaParam.MediaFrameFlip] = value;
            }
        }
        /// <summary>
        /// 객체의 복사본을 만든다
        /// </summary>
        /// <returns>복사본 객체</returns>
        public MediaClipPart Clone()
        {
            MediaClipPart mcp = new MediaClipPart();

            // This is a shallow copy: the property values, including any reference-type values,
            // are shared with the source.
            foreach (Guid key in Properties.Keys)
                mcp.Properties.Add(key, Properties[key]);

            return mcp;
        }
        /// <summary>
        /// 클립 파일의 전체 경로를 가져온다
        /// </summary>
        /// <returns>전체 경로</returns>
        public string GetFullFileName()
        {
            return MediaSingletonComponent.SolveMediaPath(FileName);
        }
        /// <summary>
        /// 현재 객체의 속성을 SerializeValue, DeserializeValue 형식으로 가져온다
        /// </summary>
        /// <returns>모듈이 유지하는 변수 목록</returns>
        public ValueItem[] PropertiesToArray()
        {
            // The array is sized from Count and filled in dictionary enumeration order, so the
            // order of items is not a stable contract.
            ValueItem[] items = new ValueItem[Properties.Count];
            int offset = 0;
            foreach (Guid key in Properties.Keys)
            {
                items[offset] = new ValueItem(key, Properties[key]);
                offset++;
            }
            return items;
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에 입력
        /// </summary>
        /// <param name="elements">정보를 설정할 임시</param>
        public void SerializeValue(ValueSet elements)
        {
            // Only these four known keys are written; any other entry in Properties is not saved
            // and is lost on a save and load round trip.
            if (Properties.ContainsKey(Medulla.ValueKey_Name) == true)
                elements.SetString(Medulla.ValueKey_Name, (string)Properties[Medulla.ValueKey_Name]);

            if (Properties.ContainsKey(MediaParam.ValueType_TimeCodeOffsetProperty) == true)
                MedullaMedia.SetTimeCode(elements, MediaParam.ValueType_TimeCodeOffsetProperty, (TimeCode)Properties[MediaParam.ValueType_TimeCodeOffsetProperty]);

            if (Properties.ContainsKey(MediaParam.MediaFrameRotation) == true)
                elements.SetGuid(MediaParam.MediaFrameRotation, (Guid)Properties[MediaParam.MediaFrameRotation]);

            if (Properties.ContainsKey(MediaParam.MediaFrameFlip) == true)
                elements.SetGuid(MediaParam.MediaFrameFlip, (Guid)Properties[MediaParam.MediaFrameFlip]);
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에서 추출
        /// </summary>
        /// <param name="elements">정보를 가져올 임시</param>
        public void DeserializeValue(ValueSet elements)
        {
            // Keys missing from the source leave the current values untouched, so reading into an
            // existing part merges rather than replaces.
            if (elements.ContainsString(Medulla.ValueKey_Name) == true)
                Properties[Medulla.ValueKey_Name] = elements.GetString(Medulla.ValueKey_Name);

            if (MedullaMedia.ContainsTimeCode(elements, MediaParam.ValueType_TimeCodeOffsetProperty) == true)
                Properties[MediaParam.ValueType_TimeCodeOffsetProperty] = MedullaMedia.GetTimeCode(elements, MediaParam.ValueType_TimeCodeOffsetProperty);

            if (elements.ContainsGuid(MediaParam.MediaFrameRotation) == true)
                Properties[MediaParam.MediaFrameRotation] = elements.GetGuid(MediaParam.MediaFrameRotation);

            if (elements.ContainsGuid(MediaParam.MediaFrameFlip) == true)
                Properties[MediaParam.MediaFrameFlip] = elements.GetGuid(MediaParam.MediaFrameFlip);
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에 입력
        /// </summary>
        /// <param name="writer">정보를 설정할 임시</param>
        public void SerializeValue(MedullaSerialization writer)
        {
            // select 는 이미 저장할 곳에서 호출되어 만들어지고 있음
            ValueSetObject elements = writer.ObtainElements();

            // This writes into the element set the caller already selected; choosing the slot and
            // committing are left to the caller.
            SerializeValue(elements);
            //commit 은 이미 루틴이 호출한 곳에서 실행
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에서 추출
        /// </summary>
        /// <param name="reader">정보를 가져올 임시</param>
        public void DeserializeValue(MedullaSerialization reader)
        {
            // The element must already be selected by the caller, as the collection reader does
            // with Select(readIndex).
            ValueSetObject elements = reader.ObtainElements();

            DeserializeValue(elements);
        }
    }
    /// <summary>
    /// 메디아 클립정보 컬랙션
    /// </summary>
    public class MediaClipPartCollection : List<MediaClipPart>
    {
        /// <summary>
        /// 클립 속성 정보
        /// </summary>
        private MediaClipPart mMain;
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="v">초기화 방식</param>
        private MediaClipPartCollection(int v)
        {
            mMain = new MediaClipPart();

            // Only the public constructor (v == 0) puts the main part into the list; any other
            // value leaves the list empty for the caller to fill.
            if (v == 0)
                Add(mMain);
        }
        /// <summary>
        /// 생성자
        /// </summary>
        public MediaClipPartCollection()
            : this(0)
        {
        }
        /// <summary>
        /// 클립의 속성에 연결 메인 오디오 클립
        /// </summary>
        public MediaClipPart Main
        {
            get
            {
                return mMain;
            }
        }
        /// <summary>
        /// 클립 목록을 복사
        /// </summary>
        /// <returns>복사된 클립 목록</returns>
        public MediaClipPartCollection Clone()
        {
            // Using -1 skips the automatic Add of a new main part, so the copy holds only the
            // cloned parts, in the same order.
            MediaClipPartCollection target = new MediaClipPartCollection(-1);

            foreach (MediaClipPart item in this)
                target.Add(item.Clone());

            // Main must be the clone of element 0, not the original's main object; this relies on
            // the source never being empty, which its constructors, Clear and both readers keep
            // true.
            target.mMain = target[0];

            return target;
        }
        /// <summary>
        /// 목록을 비우고 메인 클립만 남긴다
        /// </summary>
        public new void Clear()
        {
            // Main survives Clear, so the list is never left empty after this call.
            base.Clear();

            Add(mMain);
        }
        /// <summary>
        /// 리스트에 클립을 삽입
        /// </summary>
        /// <param name="index">삽입할 위치 (#0클립 이전이 아니다!)</param>
        /// <param name="item">추가할 클립</param>
        public new void Insert(int index, MediaClipPart item)
        {
            // Position 0 is kept for the main part, so inserting at 0 is refused; use Add or an
            // index of 1 or more.
            if (index < 1)
                throw new ArgumentOutOfRangeException("index (must be > 0)");

            base.Insert(index, item);
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에 입력
        /// </summary>
        /// <param name="writer">정보를 설정할 임시</param>
        public void SerializeValue(MedullaSerialization writer)
        {
            // Each part is written and then committed on its own. CommitFinished is called once
            // after the last part, and even when the list is empty.
            foreach (MediaClipPart item in this)
            {
                item.SerializeValue(writer);
                writer.CommitContinue();
            }

            writer.CommitFinished();
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에 입력
        /// </summary>
        /// <param name="elements">정보를 설정할 임시</param>
        public void SerializeValue(ValueSet elements)
        {
            // Each part is written under a synthetic key whose first field is the 1-based
            // position, so part 0 gets key 00000001-0000-... and part 2 gets 00000003-0000-...;
            // the keys carry the order.
            for (int writeIndex = 0; writeIndex < Count; writeIndex++)
            {
                MediaClipPart item = this[writeIndex];
                using (ValueSetObject eset = new ValueSetObject())
                {
                    Guid index = new Guid((1 + writeIndex), (short)0, (short)0, 0, 0, 0, 0, 0, 0, 0, 0);

                    // The child set has to be created before the part writes into it, and it is
                    // handed to elements before the using block disposes it.
                    eset.Create();

                    item.SerializeValue(eset);
                    elements.SetValueSet(index, eset);
                }
            }
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에서 추출
        /// </summary>
        /// <param name="reader">정보를 가져올 임시</param>
        public void DeserializeValue(MedullaSerialization reader)
        {
            int rangeMax = reader.GetCount();

            try
            {
                // base.Clear is used on purpose: the overridden Clear would put the old main part
                // back in, and it would then sit ahead of the parts being read.
                base.Clear();

                for (int readIndex = 0; readIndex < rangeMax; readIndex++)
                {
                    MediaClipPart item = new MediaClipPart();

                    // Select has to come before the part reads, because the part reads from
                    // whichever element is currently selected.
                    reader.Select(readIndex);
                    item.DeserializeValue(reader);

                    Add(item);
                }
            }
            finally
            {
                // An empty or failed read still leaves one blank part, so this[0] below cannot go
                // out of range.
                if (this.Count == 0)
                    Add(new MediaClipPart());

                // Main is re-pointed to the freshly read first part, because the old main object
                // was dropped by base.Clear above.
                mMain = this[0];
            }
        }
        /// <summary>
        /// MediaClipPart 정보를 temporary 에서 추출
        /// </summary>
        /// <param name="elements">정보를 가져올 임시</param>
        public void DeserializeValue(ValueSet elements)
        {
            try
            {
                base.Clear();

                Guid[] keys = elements.GetKeys();
                // Parts are rebuilt in the order GetKeys returns them, and whatever ends up first
                // becomes Main, so the order of the keys decides which part is the main one.
                foreach (Guid key in keys)
                {
                    using (ValueSet element = elements.GetValueSet(key))
                    {
                        MediaClipPart item = new MediaClipPart();
                        item.DeserializeValue(element);
                        this.Add(item);
                    }
                }
            }
            finally
            {
                if (this.Count == 0)
                    Add(new MediaClipPart());

                mMain = this[0];
            }
        }
    }
}
