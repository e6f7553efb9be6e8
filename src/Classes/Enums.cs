namespace EmbedUIResEditor.Classes
{
    /// <summary>
    /// Text orientation on the device; the names are written into the generated C as they are.
    /// </summary>
    public enum FontOrientations
    {
        GL_HORIZONTAL,
        GL_LEFT_VERTICAL,
        GL_RIGHT_VERTICAL
    }

    /// <summary>
    /// Device font sizes; the generated C writes them as GL_FONT_SMALL and GL_FONT_BIG.
    /// </summary>
    public enum STM32FontSizes
    {
        FONT_BIG,
        FONT_SMALL
    }

    /// <summary>
    /// The orientation in which FontDefinition.GetBitmap returns a glyph.
    /// </summary>
    public enum LetterOrientations
    {
        Horizontal,
        LeftVertical,
        RightVertical
    }

    /// <summary>
    /// The controller the generated code is for; the project file stores the name.
    /// </summary>
    public enum ControllerTypes
    {
        STM32F10xxx
    }
}
