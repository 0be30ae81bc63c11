// Stand-in for the Flash player ActiveX control (AxShockwaveFlashObjects.AxShockwaveFlash), a renderer
// that no package registry serves and that does not run here. It plays nothing: it shows the movie it
// was given and whether that file is there.
using System.IO;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Label
    {
        public string Movie { get; set; }

        public void Play()
        {
            Text = Movie + (File.Exists(Movie) ? "\n(Flash player stand-in: the movie is not played here)" : "\n(file not found)");
        }
    }
}
