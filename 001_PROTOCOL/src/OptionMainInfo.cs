/*
 * Holds an index, -1 by default, and four option button slots, each set to None by the
 * constructor.
 */
using UnityEngine;

public class OptionMainInfo  {

    public int _iIndex = -1;
    /// <summary>
    /// The four slots match the constructor's loop bound of 4.
    /// </summary>
    public OptionButtonType[] _eOptionType = new OptionButtonType[4];

    public enum OptionButtonType
    {
        None = 0,
        Account,
        Language,
        System,
        Push,
        Coupon,
        BlockUser,
        CS,
        Cafe,
        TermsShow,


        END
    }

    public OptionMainInfo()
    {
        for (int i = 0; i < 4; ++i)
        {
            _eOptionType[i] = OptionButtonType.None;
        }
    }
}
