namespace Calranex.Imc.Properties
{
    /// <summary>
    /// Names the module keeps in one place.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Name of the session variable that holds the default handles.
        /// </summary>
        internal static string DefaultImc
        {
            get { return "DefaultImc"; }
        }
    }
}
