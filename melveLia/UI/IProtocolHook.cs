namespace melveLia.UI
{
    /// <summary>
    /// Receiver of the messages Protocol prints, installed with Protocol.IninstallHook.
    /// </summary>
    public interface IProtocolHook
    {
        void ObserverPrintError(string text);
        void ObserverPrintWarn(string text);
        void ObserverPrintInit(string text);
        void ObserverPrint(string text);
    }
}
