/*
 * Holds a popup default index of -1, two language codes and two translation flags; the constructor
 * sets both slots to 0 and false.
 */
using System;
using UnityEngine;

public class TranslationLanguageInfo
{
	// values 
	public int _iIndex = -1; // 기본 popupList default Index
	public int[] _iLanguageCode = new int[2];
	public bool[] _bTranslation = new bool[2];

	// contructor
	public TranslationLanguageInfo()
	{
		for(int i = 0; i < 2; i++)
		{
			_iLanguageCode[i] = 0;
			_bTranslation[i] = false;
		}
	}
}
