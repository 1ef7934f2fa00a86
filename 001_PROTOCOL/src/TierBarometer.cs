/*
 * Drives a row of tier indicator widgets, where each registered unit bundles an optional colour
 * panel, percentage label, glow sprite and tier label, and is repainted from a tier number. Units
 * are appended in order with Add, and UpdateTier maps a grade onto them as a window of consecutive
 * tiers, lighting the glow on the unit whose tier equals the grade. The parent object is only
 * switched on and off by Show and Hide.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Datas;
using ValtaNix;

public class TierBarometer
{
    /// <summary>
    /// Any of the four widget references may be null; each update step checks its own widget and
    /// skips it, so a unit can leave out any of them.
    /// </summary>
    public class TierUnit
    {
        public UISprite _colorPanel = null;
        public UILabel _ratioText = null;
        public UISprite _glow = null;
        public UILabel _tierText = null;

        public TierUnit(UISprite color, UILabel ratio, UISprite glow, UILabel tier)
        {
            _colorPanel = color;
            _ratioText = ratio;
            _glow = glow;
            _tierText = tier;
        }

        public void Update(int tier, int ratio, bool glow)
        {
            UpdateColor(tier);
            UpdateRatio(ratio);
            UpdateGlow(glow);
            UpdateTier(tier);
        }

        /// <summary>
        /// Panel and glow take the table colour with its own alpha, while both labels are forced to
        /// full opacity.
        /// </summary>
        public void UpdateColor(int tier)
        {
            Color color = TierColorInfo.GetTextColor(tier);

            if (_colorPanel != null)
            {
                _colorPanel.color = color;
            }

            if (_ratioText != null)
            {
                _ratioText.color = new Color(color.r, color.g, color.b, 1);
            }

            if (_glow != null)
            {
                _glow.color = color;
            }

            if (_tierText != null)
            {
                _tierText.color = new Color(color.r, color.g, color.b, 1);
            }
        }

        /// <summary>
        /// ratio is in hundredths of a percent: 1234 becomes 12.34m and is shown as "12.34%".
        /// </summary>
        public void UpdateRatio(int ratio)
        {
            if (_ratioText != null)
            {
                decimal temp = ratio * 0.01m;
                _ratioText.text = string.Format("{0}%", temp);
            }
        }

        public void UpdateGlow(bool glow)
        {
            if (_glow != null)
            {
                _glow.SetActive(glow);
            }
        }

        /// <summary>
        /// The label shows the formatted tier only when TierColorInfo has an entry for it; an
        /// unknown tier clears the text.
        /// </summary>
        public void UpdateTier(int tier)
        {
            if (_tierText != null)
            {
                TierColorInfoData data = TierColorInfo.Find(tier);
                if (data != null)
                {
                    _tierText.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_TIRE"), tier);
                }
                else
                {
                    _tierText.text = string.Empty;
                }
            }
        }
    }

    private GameObject	                _parent         = null;
    private List<TierUnit>              _tierunits      = new List<TierUnit>();
    
    public TierBarometer(GameObject parent)
    {
        _parent = parent;
    }    

    public void Add(UISprite color, UILabel ratio, UISprite glow, UILabel tier = null)
    {
        _tierunits.Add(new TierUnit(color, ratio, glow, tier));
    }    

    /// <summary>
    /// Fills the units with consecutive tiers ending at grade, or starting at 1 when grade is below
    /// the unit count. With 5 units, grade 3 shows tiers 1 to 5 with tier 3 glowing, and grade 8
    /// shows tiers 4 to 8 with the last unit glowing. The ratio of every unit is reset to zero.
    /// </summary>
    public void UpdateTier(int grade)
    {
        int min = 0;
        int max = 0;

        if (grade < GetCount())
        {
            min = 0;
            max = GetCount();
        }
        else
        {
            min = grade - GetCount();
            max = grade;
        }

        int index = 0;
        for (int n = min; n < max; ++n)
        {
            int tier = n + 1;
            Update(index++, tier, 0, tier == grade);
        }
    }

    /// <summary>
    /// An out-of-range index is ignored, because GetUnit returns null for it.
    /// </summary>
    public void Update(int index, int tier, int ratio, bool glow)
    {
        TierUnit unit = GetUnit(index);        
        if (unit != null)
        {
            unit.Update(tier, ratio, glow);
        }
    }

    public TierUnit GetUnit(int index)
    {
        if (index < 0 || index >= _tierunits.Count)
        {
            return null;
        }

        return _tierunits[index];
    }

    public void Show()
    {
        Activate(true);
    }

    public void Hide()
    {
        Activate(false);
    }

    public int GetCount()
    {
        return _tierunits.Count;
    }

    private void Activate(bool state)
    {
        if (_parent != null)
        {
            _parent.SetActive(state);
        }
    }
}
