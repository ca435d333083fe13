// Stand-in for LANRIVAN.Windows.Controls, an outside control library that no package registry here
// serves. MonitorWindow uses its MaterialDesignButton as a plain button with Content and Click.
namespace LANRIVAN.Windows.Controls
{
    public class MaterialDesignButton : System.Windows.Controls.Button
    {
    }
}
