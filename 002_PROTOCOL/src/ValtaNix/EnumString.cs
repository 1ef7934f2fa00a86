using System;
using ProtoBuf;

namespace ValtaNix
{
    /// <summary>
    /// 문자열을 Enum 셋팅하기 위한 유틸 함수
    /// 해당 Enum 에 문자열이 없는 경우, Default 리턴
    /// </summary>
    public static class EnumString
    {
        /// <summary>
        /// ["AAA", "BBB", "CCC"] string 을 enumString 으로 리턴함.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="szCode"></param>
        /// <returns></returns>
        public static T StringToEnum<T>(string szCode)
        {
            // Matches names case-sensitively. A null string throws, and so does a T that is not an
            // enum.
            if (Enum.IsDefined(typeof(T), szCode))
            {
                return (T)Enum.Parse(typeof(T), szCode);
            }
            // An unknown name returns default(T), the enum's zero value.
            return default(T);
        }
    }
}
