/*
 * Declares callback delegate types for received data and parameterless calls.
 */
namespace VelviRix
{
    #region Delegates

    /// <summary>
    /// Handlers receive the message kind and its raw bytes.
    /// </summary>
    public delegate void delegateDataReceived(clsCommunications.CommMessage RxMessageType, byte[] RxMessage);
    public delegate void myDelegate();

    #endregion
}
