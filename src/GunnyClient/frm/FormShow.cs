/*
 * The dark overlay laid over the launcher while a notice is open; its caller sets its colour,
 * opacity, size and place.
 */
using System.Windows.Forms;

namespace GunnyClient.frm
{
    public class FormShow : Form
    {
    }
}
