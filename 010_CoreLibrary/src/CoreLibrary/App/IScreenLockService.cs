namespace CoreLibrary.App
{
    public interface IScreenLockService
    {
        /// <summary>
        /// Registers an object that can be used to differiante screen lock request
        /// </summary>
        /// <param name="sender">object that wants to use keep screen on</param>
        void RegisterSender(object sender);

        /// <summary>
        /// Unregisters an object from userequest for keep screen on
        /// </summary>
        void UnregisterSender();

        /// <summary>
        /// Sets screen to always keep screen on
        /// </summary>
        /// <param name="screenForcedOn">sets keep screen on</param>
        void SetScreenOn(bool screenForcedOn);

        /// <summary>
        /// Sets screen to default mode 
        /// </summary>
        /// <param name="screenForcedOff">Sets screen to default mode</param>
        void SetScreenOff(bool screenForcedOff);
    }
}
