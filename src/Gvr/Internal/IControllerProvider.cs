/*
 * Contract for a controller source that writes into a ControllerState the caller supplies.
 */
namespace Gvr.Internal {
  internal interface IControllerProvider {
    bool SupportsBatteryStatus { get; }

    void OnPause();
    void OnResume();
    void ReadState(ControllerState outState);
  }
}
