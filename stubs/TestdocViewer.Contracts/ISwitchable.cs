// Stand-in for the viewer's contract TestdocViewer.Contracts.ISwitchable, which can't be had here:
// a control that hosts panels and can stop them being switched while a panel is busy.
namespace TestdocViewer.Contracts
{
  public interface ISwitchable
  {
    void DisableSwitch();

    void EnableSwitch();
  }
}
