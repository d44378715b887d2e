namespace RENNONOR.Core.Storage
{
    /// <summary>
    /// This interface provides storage APIs for abritrary state across the lifetime of an app.
    /// The semantics for the storage API follow the C# functional style of providing 
    /// a <see cref="Option"/> return type, thereby providing a means to check whether a storage
    /// operation was or was not successful. Any operation might fail for different reasons.
    ///
    /// It is important to note that the a successful operation does not indicate a positive
    /// return of value. A corresponding <c>Get</c> must be invoked in order to obtain the result 
    /// of a successful operation.
    /// </summary>
    public interface IPersistentState : IE800State, IViperState, IS700V1State, IS700V2State, IQuick7State, IAirPearlState, ISynBudsState, IAirChattyState, IHaloState, IAnalyticsState, IHotkeysPersistenteState, IRateAppState
    {
        /// <summary>
        /// Combines every per-product and app state store into one service. A successful Store only
        /// means the write worked, and the value must be read back with the matching Get.
        /// </summary>
        void CheckIfFirstLaunch();
    }
}
