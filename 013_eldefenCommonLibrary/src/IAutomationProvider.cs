/*
 * Contract for registering with a messaging folder, then starting and stopping listening.
 */
namespace eldefen.Common.Library
{
  public interface IAutomationProvider
  {
    void Register(string automationMessagingFolderName);
    void StartListening();
    void StopListening();
    void Unregister();
  }
}
