using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ProtoBuf;
using ValtaNix;

namespace ValtaNix
{
    [Serializable]
    [ProtoContract]
    public class GameData
    {
        private int m_nRegistInstanceID = 0;
        private GameDataManager m_owner = null;

        [ProtoMember(1, OverwriteList = true)]
        private TableList m_tables = new TableList();

        protected ConstDatas m_const_datas = new ConstDatas();

        public GameData()
        {
            this.IsLoaded = false;
            this.IsLoading = false;
        }

        string _bin_table_filename(TableBase table)
        {
            // Binary cache name is the table's type name plus ".dat", for example "ItemTable.dat",
            // placed under RootDir when one is set.
            string fullpath = table.GetType().Name + ".dat";

            if (m_owner != null && m_owner.RootDir != null && m_owner.RootDir != string.Empty)
            {
                fullpath = Path.Combine(m_owner.RootDir, fullpath);
            }

            return fullpath;
        }

        public bool LoadTableFromBinary()
        {
            for (int i = 0; i < m_tables.Count; ++i)
            {
                TableBase table = m_tables[i] as TableBase;
                string fullpath = _bin_table_filename(table);

                if (m_const_datas.UseConstDatas) { 
                    // 저장된 바이너리에는 상수값이 실려있지 않기 때문에 안해도된다.
                 }

                table.LoadFromBinary(fullpath);

            }
            return true;
        }

        public bool SaveTableToBinary()
        {
            for (int i = 0; i < m_tables.Count; ++i)
            {
                TableBase table = m_tables[i] as TableBase;
                string fullpath = _bin_table_filename(table);

                table.SaveToBinary(fullpath);

                if (m_const_datas.UseConstDatas) {
                    // 상수 테이블은 저장하지 않는다.
                    // 굳이 지원 할 일이 없음.
                }
            }
            return true;
        }

        /// <summary>
        /// Exceptions are logged and swallowed, so the table is still added even when registration
        /// fails.
        /// </summary>
        private void RegistProtoBuf<T>(Type valueType)
        {
            try
            {
                // 내가 만든 Container클래스의 상속을 보장하기 위한 절차
                UtilProtoBuf.RegistProtoBufSubType<TableBase>(typeof(T));

                // 내가 만든 테이블 안에 있는 데이터 클래스들에도 상속을 보장한다.
                {
                    Type realType = valueType;
                    // A value type whose name contains "List" is registered through its first
                    // generic argument. For example, List<ItemData> registers ItemData.
                    if (realType.Name.Contains("List"))
                    {
                        realType = realType.GetGenericArguments()[0];
                    }

                    UtilProtoBuf.AddProtoMembers(realType, realType.GetFields());
                }
            }
            catch (Exception e)
            {
                NDebug.LogError("RegistProtoBuf Exception {0}", e.Message);
            }
        }

        /// <summary>
        /// Runs OnPreLoading before binary data is applied, the same hook that Load runs first.
        /// </summary>
        [ProtoBeforeDeserialization]
        void OnBeforeDeserialize()
        {
            this.OnPreLoading();
        }

        /// <summary>
        /// 로드가 완료되면 호출 됨.
        /// 이 때, 하위에 있는 테이블을 찾고
        /// </summary>
        [ProtoAfterDeserialization]
        void OnAtferDeserialize()
        {
            // Deserialized tables are only in m_tables, so the typed members must be set again
            // here before OnLoadCompleted uses them.
            this.BindTableMember();

            this.OnLoadCompleted();
            this.IsLoaded = true;
            this.IsLoading = false;
        }

        [ProtoAfterSerialization]
        void OnAtferSerialize()
        {
        }

        /// <summary>
        /// 로드한 테이블을 멤버 필드들에 연결하기 위함.
        /// </summary>
        private void BindTableMember()
        {
            // Only public fields and properties are searched.
            FieldInfo[] fields = (this.GetType().GetFields());
            PropertyInfo[] properties = (this.GetType().GetProperties());

            for (int i = 0; i < m_tables.Count; ++i)
            {
                // m_tables 컬렉션에 있는 테이블 멤버 필드들에 바인딩하도록
                // property 부터 찾아본다.
                for (int iprop = 0; iprop < properties.Length; ++iprop)
                {
                    // Types must match exactly, so a member declared as a base type is not filled.
                    // Only the first matching property and the first matching field are set.
                    if (m_tables[i].GetType() == properties[iprop].PropertyType)
                    {
                        properties[iprop].SetValue(this, m_tables[i], null);
                        break;
                    }
                }

                // 이후로 일치하는 field 에도 바인딩한다.
                for (int ifield = 0; ifield < fields.Length; ++ifield)
                {
                    if (m_tables[i].GetType() == fields[ifield].FieldType)
                    {
                        fields[ifield].SetValue(this, m_tables[i]);
                        break;
                    }
                }
            }
        }

        private GameDataManager Owner { get { return m_owner; } }

        public List<TableBase> Tables { get { return m_tables; } }

        /// <summary>
        /// 제너릭 함수로 쓰는 경우는 거의 없음.
        /// GameDataManager 에서 다른 GameData 들과 교환을 하고 싶을 때
        /// 이 함수로 GameDataManager 의 Owner 를 세팅함.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="owner"></param>
        /// <param name="instanceID"></param>
        public void Regist<T>(GameDataManager owner, int instanceID)
        {
            m_owner = owner;
            m_nRegistInstanceID = instanceID;
        }

        /// <summary>
        /// 모든 테이블이 로드되었는지 체크
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// 중복 로드 방지
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// 테이블 객체 등록 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public T AddTable<T>(string fileName = "") where T : TableBase, new() 
        {
            // Only TABLE-type tables are tracked. Other tables are returned but never loaded,
            // cached or found by GetTable.
            TableBase table = TableBase.CreateTable<T>(fileName);
            {
                if (table.m_eType == eTableType.TABLE)
                {
                    RegistProtoBuf<T>(table.ValueType);
                    m_tables.Add(table);
                }
                else 
                {
                    // do nothing.
                }
            }
            return table as T;
        }

        /// <summary>
        /// 파일 목록을 하나의 테이블로 쓰고 싶은 경우.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public T AddTableFromList<T>(string fileName = "") where T : TableBase, new()
        {
            List<string> lstNames;
            TableBase.LoadFileNames(fileName, out lstNames);

            TableBase table = TableBase.CreateTable<T>(lstNames);
            {
                if (table.m_eType == eTableType.TABLE)
                {
                    RegistProtoBuf<T>(table.ValueType);
                    m_tables.Add(table);
                }
                else
                {
                    // do nothing.
                }
            }
            return table as T;
        }

        /// <summary>
        /// 타입에 따른 테이블 반환
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetTable<T>() where T : TableBase
        {
            // Exact type match only. The first match is returned, and null is returned when none
            // is registered.
            for (int i = 0; i < m_tables.Count; ++i)
            {
                if (m_tables[i].GetType() == typeof(T))
                {
                    return m_tables[i] as T;
                }
            }
            return null;
        }

        /// <summary>
        /// 게임데이타 내 테이블 로드
        /// </summary>
        /// <returns></returns>
        public virtual bool Load()
        {
            // Set before OnPreLoading so that Ref, if reached during loading, does not start a
            // second Load.
            this.IsLoading = true;

            OnPreLoading();

            for (int i = 0; i < m_tables.Count; ++i)
            {
                TableBase table = m_tables[i] as TableBase;

                // 게임 상수값 참조 테이블이 있다면, 궁극적으로는 반드시 읽어야한다.
                // 이유는 읽는 것만으로 카운팅되고, 다시 안읽히기 때문이다.
                if (m_const_datas.UseConstDatas)
                {
                    // LoadConst is attached to every table, so a CONST section in any of its files
                    // applies the constants.
                    table.LoadFromExtra += m_const_datas.LoadConst;
                }

                for (int j = 0; j < table.Files.Count; ++j)
                {
                    string fullpath = table.Files[j];

                    // Only relative paths get RootDir. Rooted paths are used as given.
                    if (m_owner != null && m_owner.RootDir != null && m_owner.RootDir != string.Empty && false == Path.IsPathRooted(fullpath))
                    {
                        fullpath = Path.Combine(m_owner.RootDir, fullpath);
                    }

                    // A failed file load is not checked. Load still returns true and marks the
                    // data as loaded.
                    bool bLoad = table.Load(fullpath);
                }
                
            }

            OnLoadCompleted();
            this.IsLoaded = true;
            this.IsLoading = false;

            return true;
        }

        /// <summary>
        /// 게임데이타가 준비되지 않았다면 로드
        /// </summary>
        /// <returns></returns>
        public virtual bool OnInitialize()
        {
            return true;
        }

        /// <summary>
        /// 게임데이타 내 테이블 간 의존성 설정
        /// </summary>
        /// <returns></returns>
        public virtual void OnDependencySettings() { }

        /// <summary>
        /// 게임 상수값을 바인딩 하고 싶을 때, 여기에 적용.
        /// 복수 개를 바인딩 하려면 BindConstFields함수를 여러 번 호출하면 된다.
        /// </summary>
        public virtual void OnPreLoading() { }

        public virtual void OnLoadCompleted() { }
    }

    [Serializable]
    [ProtoContract]
    public class GameDataT<T> : GameData where T : GameData
    {
        public GameDataT()
        {
            // The static reference is per closed type T. Each new instance replaces the previous
            // one.
            m_RefThis = this as T;

            // 게임 상수값을 바인딩하고 싶다면 이 함수를 반드시 호출해야한다.
            m_const_datas.BindConstFields<T>(this);
        }

        static T m_RefThis = null;
        public static T Ref
        {
            get 
            {
                // Loads lazily on first access. Returns null if no instance has been constructed
                // yet.
                if (m_RefThis != null && m_RefThis.IsLoaded == false && m_RefThis.IsLoading == false)
                {
                    bool bLoaded = m_RefThis.Load();
                }

                return m_RefThis;
            }
        }
    }
}
