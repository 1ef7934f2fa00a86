/*
 * Builds portrait resource names from a lord image number, zero-padding the number for the small,
 * full and bust-shot forms.
 */
using UnityEngine;

namespace UserProfile
{
    public static class Common
    {
        public static string GetSmallImageName(int i_image)
        {
            return string.Format("Lord_pic_{0}", i_image.ToString("00"));
        }

        public static string GetSmallImageName2(int i_image)
        {
            return string.Format("Lord_pic_{0}", i_image.ToString("00"));
        }

        public static string GetFullImageName(int i_image)
        {
            // The format 000.## pads whole numbers to three digits, so 7 gives Lord_007_Full,
            // while the small form gives Lord_pic_07.
            return string.Format("Lord_{0}_Full", i_image.ToString("000.##"));
        }

        public static string GetBustImageName(int i_image)
        {
            return string.Format("Lord_BustShot_{0}", i_image.ToString("00"));
        }
    }
}
