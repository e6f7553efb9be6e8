namespace EmbedUIResEditor.DesignElements
{
    /// <summary>
    /// A control of which a screen holds at most one instance (graph, histogram).
    /// </summary>
    public interface ISingleControl
    {
        bool IsNewInstanceAllowed(DesignScreen designScreen);
    }
}
