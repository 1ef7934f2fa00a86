/*
 * Types a string into a UILabel one character at a time from a coroutine, either plainly or with
 * each character preceded by five random glyphs from RandomText. Starting new text stops the
 * running coroutine first. isFinished is true once the last character is written or when the text
 * is empty.
 */
using System.Collections;
using UnityEngine;

public class UITextTypeWriter : MonoBehaviour
{
    UILabel     _animText;
    string      _Origin;
    public bool isFinished;

    public float _randomSpeed = 0.005f;   // 랜덤 텍스트의 출력 간격
    public float _typingSpeed = 0.05f;// 실제 적용될 텍스트의 출력 간격
    Coroutine   _coroutine ;

    public string RandomText = "■□◇▥";

    void Start()
    {
        _animText = GetComponent<UILabel>();
    }

    void OnDestroy()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
            _coroutine = null;
        }
    }

    /// <summary>
    /// _randomSpeed, _typingSpeed가 Default
    /// </summary>
    public void PlayText(string text)
    {
        if (_coroutine != null)
            StopCoroutine(_coroutine);

        // An empty string finishes at once with the label left as it was; text must not be null,
        // since Length is read.
        isFinished = true;
        if (text.Length == 0)
        {
            return; 
        }
        isFinished = false;

        this._Origin = text;
        this._animText.text = string.Empty;
        this._coroutine = StartCoroutine(coStart());
    }

    public void PlayText(string text, float randomSpeed)
    {
      
        this._randomSpeed = randomSpeed;
        if (_coroutine != null)
            StopCoroutine(_coroutine);

        isFinished = true;
        if (text.Length == 0)
        {
            return;
        }
        isFinished = false;

        this._Origin = text;
        this._animText.text = string.Empty;
        this._coroutine = StartCoroutine(coStartRandom());
    }



    /// <summary>
    /// Stopping leaves isFinished and the partly typed label as they are.
    /// </summary>
    public void Stop()
    {
        if (_coroutine != null)
            StopCoroutine(_coroutine);
        _coroutine = null;
    }

    IEnumerator coStart()
    {
        string origin = _Origin;

        for(int i = 0 ; i < origin.Length ;i++)
        {
            char transChar = origin[i];

            var RnTextRange = RandomText.Length;
            var originText = _animText.text;

            _animText.text += transChar;
            yield return YieldInstructionCache.WaitForSeconds(_typingSpeed);
        }

        isFinished = true;
    }

    IEnumerator coStartRandom()
    {
        string origin = _Origin;

        for (int i = 0; i < origin.Length; i++)
        {

            char transChar = origin[i];

            var RnTextRange = RandomText.Length;
            var originText = _animText.text;

            // With default speeds each character takes five 0.005 s glyph frames plus 0.05 s,
            // about 0.075 s in all.
            for (int j = 0; j < 5; j++)
            {
                int rancharIDX = Random.Range(0, RnTextRange);
                _animText.text = originText + this.RandomText[rancharIDX];
                yield return YieldInstructionCache.WaitForSeconds(_randomSpeed);

                // With the default four glyphs, indices 0 and 3 play the typing sound.
                if(rancharIDX % 3== 0)
                    PublicSoundMethod.PlayUI("tutorial_type", AudioManager.ePlayType.FORCE);
            }
            // The random glyph is dropped before the real character is appended.
            _animText.text = originText;

            _animText.text += transChar;
            yield return YieldInstructionCache.WaitForSeconds(_typingSpeed);
        }

        isFinished = true;
    }
}
