// Stand-in for the DotNetSkin.SkinControls skin library, which no package registry serves.
// It keeps the chosen scheme and paints nothing: forms keep their own look.
using System.ComponentModel;

namespace DotNetSkin.SkinControls
{
    public enum Schemes
    {
        Flower
    }

    public class SkinImage : Component
    {
        public Schemes Scheme { get; set; }
    }
}
