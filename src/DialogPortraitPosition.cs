/// <summary>
/// Says which side of the dialog box a portrait stands on.
/// </summary>
public enum DialogPortraitPosition
{
    kLeft,
    kRight,
}
