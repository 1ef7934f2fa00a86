/*
 * Binds public fields of a type to constant names so that rows of a "CONST" data section can
 * overwrite their values at load time. BindConstFields stores the target object and collects
 * fields into one dictionary keyed by constant name. It collects them first by the CONST_ name
 * prefix, when the type carries ConstObjectAttribute, and then by ConstValueAttribute. LoadConst
 * later walks the section, matches each row's first column against that dictionary and writes the
 * second column into the matching field through reflection. BindConstFields must run before
 * LoadConst, since an empty dictionary leaves nothing to match.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using System.Data;

namespace ValtaNix
{
    /// <summary>
    /// Pairs a constant key with the reflected field it writes to; Status shows whether a loaded
    /// row has overwritten that field.
    /// </summary>
    public class ConstValue
    {
        public string ConstKey { get; set; }
        public FieldInfo FiledInfo;

        public enum eStatus
        { 
            DEFAULT,
            MODIFIED,
        }

        public ConstValue.eStatus Status = ConstValue.eStatus.DEFAULT;
    }

    public class ConstDatas
    {
        public ConstDatas()
        { 
        }

        /// <summary>
        /// Becomes true once any field has been bound; an empty dictionary means there are no
        /// constants to load.
        /// </summary>
        public bool UseConstDatas
        {
            get {
                return !(m_dics_constValues.Count == 0);
            }
        }

        /// <summary>
        /// Keyed by constant name; a later field with the same key replaces the earlier entry.
        /// </summary>
        Dictionary<string, ConstValue> m_dics_constValues = new Dictionary<string,ConstValue>();

        /// <summary>
        /// This instance is passed to SetValue in LoadConst; the latest BindConstFields call
        /// decides it for every bound field, including those bound earlier.
        /// </summary>
        private object m_ConstObject = null;

        /// <summary>
        /// 바인딩 하고싶은 상수값 필드 세팅
        /// </summary>
        /// <typeparam name="T">필드타입</typeparam>
        public void BindConstFields<T>(object ConstObject )
        {
            // 내앞쪽으로 6자리를 CONST_ 값이라고 쳤을때 CONST_수치값
            m_ConstObject = ConstObject;

            // Prefix binding runs first, so when a key is found both ways, the ConstValueAttribute
            // entry added below replaces it.
            CheckConstObject<T>();

            FieldInfo[] fields = typeof(T).GetFields();
            for (int n = 0; n < fields.Length; ++n)
            {
                FieldInfo field = fields.GetValue(n) as FieldInfo;

                object[] attrs = field.GetCustomAttributes(true);
                for (int m = 0; m < attrs.Length; ++m)
                {
                    ConstValueAttribute attr = attrs[m] as ConstValueAttribute;
                    if(attr == null)
                        continue;

                    ConstValue constValue = new ConstValue();
                    // The attribute key is used when given; otherwise the key comes from the
                    // field name, without the CONST_ prefix when it has one.
                    constValue.ConstKey = attr.ConstKey;

                    // For a field CONST_MAX_LEVEL marked [ConstValue] with no key, the key becomes
                    // MAX_LEVEL; a field MaxLevel keeps MaxLevel.
                    if (string.IsNullOrEmpty(constValue.ConstKey))
                        constValue.ConstKey = field.Name.StartsWith("CONST_", StringComparison.Ordinal) ? field.Name.Substring(6) : field.Name;
                    constValue.FiledInfo = field;
                    m_dics_constValues[constValue.ConstKey] = constValue;
                }
            }
        }
        /// <summary>
        /// 바인딩 하고싶은 상수값 필드 세팅
        /// </summary>
        /// <typeparam name="T">필드타입</typeparam>
        private void CheckConstObject<T>()
        {
            // 내앞쪽으로 6자리를 CONST_ 값이라고 쳤을때 CONST_수치값
            object[] attrs = typeof(T).GetCustomAttributes(true);
            for (int m = 0; m < attrs.Length; ++m)
            {
                ConstObjectAttribute attr = attrs[m] as ConstObjectAttribute;
                // Without ConstObjectAttribute on T this loop body never runs, so no field is
                // bound by prefix.
                if (attr == null)
                    continue;

                FieldInfo[] fields = typeof(T).GetFields();
                for (int n = 0; n < fields.Length; ++n )
                {
                    FieldInfo field = fields.GetValue( n ) as FieldInfo;

                    // Names shorter than six characters are compared whole and never match;
                    // CONST_HP yields "CONST_" here and the key HP below.
                    string n_fieldname = field.Name.Length >= 6 ? field.Name.Substring(0, 6) : field.Name;

                    if( n_fieldname.Equals("CONST_")) {
                        ConstValue constValue = new ConstValue();
                        constValue.ConstKey = field.Name.Substring(6); 
                        constValue.FiledInfo = field;
                        m_dics_constValues[constValue.ConstKey] = constValue;
                    }
                }
            }
        }

        /// <summary>
        /// 상수값 테이블에 저장된 데이터로 기본 필드를 변경한다.
        /// </summary>
        /// <param name="reader">CONST 섹션을 읽고 있는 reader</param>
        public bool LoadConst(NDataReader reader)
        {
            // A missing CONST section is not an error: nothing changes and true is returned.
            bool bContinueRead = reader.BeginSection("CONST");
            if (bContinueRead == false)
                return true;

            foreach (NDataReader.Row row in reader)
            {
                ConstValue constValue = null;
                // Column 0 holds the constant name; rows whose name has no bound field are
                // skipped.
                if (m_dics_constValues.TryGetValue(row[0], out constValue))
                {
                    // C# Reflection 을 이용해 변수에 새로운 값 셋팅
                    if (typeof(int).IsAssignableFrom(constValue.FiledInfo.FieldType))
                    {
                        int value = 0;
                        row.GetColumn(1, out value);
                        // m_ConstObject is the instance written; for a static field reflection
                        // ignores it.
                        constValue.FiledInfo.SetValue(m_ConstObject, value);
                        constValue.Status = ConstValue.eStatus.MODIFIED;
                    }
                    else if (typeof(long).IsAssignableFrom(constValue.FiledInfo.FieldType))
                    {
                        long value = 0L;
                        row.GetColumn(1, out value);
                        constValue.FiledInfo.SetValue(m_ConstObject, value);
                        constValue.Status = ConstValue.eStatus.MODIFIED;
                    }
                    else if (typeof(double).IsAssignableFrom(constValue.FiledInfo.FieldType))
                    {
                        double value = 0.0;
                        row.GetColumn(1, out value);
                        constValue.FiledInfo.SetValue(m_ConstObject, value);
                        constValue.Status = ConstValue.eStatus.MODIFIED;
                    }
                    else if (typeof(float).IsAssignableFrom(constValue.FiledInfo.FieldType))
                    {
                        float value = 0.0f;
                        row.GetColumn(1, out value);
                        constValue.FiledInfo.SetValue(m_ConstObject, value);
                        constValue.Status = ConstValue.eStatus.MODIFIED;
                    }
                    else if (typeof(string).IsAssignableFrom(constValue.FiledInfo.FieldType))
                    {
                        string value = string.Empty;
                        row.GetColumn(1, out value);
                        constValue.FiledInfo.SetValue(m_ConstObject, value);
                        constValue.Status = ConstValue.eStatus.MODIFIED;
                    }
                    else
                    {
                        // cpp에 상수 설정할 때 필드가 추가되었는데 적용되지 않은 경우는
                        // 이부분을 타게 된다.
                        // int, long, float, double등 고정적인 길이의 변수 타입 사용
                    }
                }
            }

            // Returns true whether or not any row matched.
            return true;
        }
    }

}
