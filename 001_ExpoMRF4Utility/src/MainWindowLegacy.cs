/*
 * Declares an empty Windows Forms window whose constructor adds nothing.
 */
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
  public class MainWindowLegacy : Form
  {
    public MainWindowLegacy()
    {

    }
  }
}
