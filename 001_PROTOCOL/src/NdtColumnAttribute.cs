using UnityEngine;
using System;

/// Table 클래스의 Property가 DB에서 가져온 데이터와 연결될 Column의 Name을 설정할 수 있는 Attribute Class
public sealed class NdtColumnAttribute : Attribute
{
    public NdtColumnAttribute()
	{
	}

    /// <summary>
    /// The parameterless constructor leaves this null, so it only holds a value when set through
    /// the named argument.
    /// </summary>
    public string ColumnName { get; set; }
}
