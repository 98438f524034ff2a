// Stand-in for Add-in Express's toolbar-controls adapter (ObroVik.ToolbarControls): the pane declares a field of
// this type; the stand-in host has no Office command-bar controls to adapt.
namespace ObroVik.ToolbarControls
{
    public class OBDELIXWordControlAdapter
    {
    }
}
