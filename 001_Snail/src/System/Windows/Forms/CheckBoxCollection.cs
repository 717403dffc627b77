namespace System.Windows.Forms
{
    /// <summary>
    /// CheckBox 集合
    /// </summary>
    public class CheckBoxCollection : System.Collections.Generic.List<CheckBox>
    {
    }
}
