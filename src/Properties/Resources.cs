namespace Axolotl.Properties.Resources
{
    public class Resources
    {
        // No art: a blank icon
        public static System.Drawing.Bitmap isomc => new System.Drawing.Bitmap(24, 24);
    }
}
