namespace UserProfile
{
    /// <summary>
    /// The lords' profile images by number (Common names their sprites); 0 is no image of its own,
    /// which the top bar shows while the lord's picture is missing.
    /// </summary>
    public enum PROFILE_IMAGE_ID
    {
        ENUM_PROFILE_IMAGE_0000_無し = 0,
    }
}
