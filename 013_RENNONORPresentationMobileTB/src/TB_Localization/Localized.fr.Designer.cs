namespace RENNONOR.Presentation.Mobile.TB.TB_Localization {
    /// <summary>
    ///   Une classe de ressource fortement typée pour rechercher des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localized_fr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localized_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized.fr", typeof(Localized_fr).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ANC On/Off.
        /// </summary>
        public static string ActiveNoiseCancellation {
            get {
                return ResourceManager.GetString("ActiveNoiseCancellation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ANC Level.
        /// </summary>
        public static string ActiveNoiseCancellationLevel {
            get {
                return ResourceManager.GetString("ActiveNoiseCancellationLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ANC On/Off.
        /// </summary>
        public static string ActiveNoiseCancellationOnOff {
            get {
                return ResourceManager.GetString("ActiveNoiseCancellationOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une couleur personnalisée.
        /// </summary>
        public static string AddCustomColor {
            get {
                return ResourceManager.GetString("AddCustomColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une préconfiguration personnalisée.
        /// </summary>
        public static string AddCustomPreset {
            get {
                return ResourceManager.GetString("AddCustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avancé.
        /// </summary>
        public static string Advanced {
            get {
                return ResourceManager.GetString("Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez personnaliser la courbe EQ selon vos préférences, mais il vous faudra définir les niveaux de bass et de trebles dans les paramètres parent.
        /// </summary>
        public static string AdvancePresetInstruction {
            get {
                return ResourceManager.GetString("AdvancePresetInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez personnaliser la courbe EQ selon vos préférences, mais il vous faudra définir les niveaux de bass et de trebles dans les paramètres parent.
        /// </summary>
        public static string AdvancePresetInstructionPresets {
            get {
                return ResourceManager.GetString("AdvancePresetInstructionPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ambient.
        /// </summary>
        public static string Ambient {
            get {
                return ResourceManager.GetString("Ambient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ANC.
        /// </summary>
        public static string ANC {
            get {
                return ResourceManager.GetString("ANC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à To answer/end call.
        /// </summary>
        public static string AnswerEndCall {
            get {
                return ResourceManager.GetString("AnswerEndCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Xtreme Effects.
        /// </summary>
        public static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Function Assignment.
        /// </summary>
        public static string AssignFunction {
            get {
                return ResourceManager.GetString("AssignFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        public static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Audio Meter.
        /// </summary>
        public static string AudioMeter {
            get {
                return ResourceManager.GetString("AudioMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Auto shut-off (minutes).
        /// </summary>
        public static string AutoShutOff {
            get {
                return ResourceManager.GetString("AutoShutOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There&apos;s an available update. Turn on your Xtreme Effects headset and press OK to update.
        /// </summary>
        public static string AvailableUpdate {
            get {
                return ResourceManager.GetString("AvailableUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basique.
        /// </summary>
        public static string Basic {
            get {
                return ResourceManager.GetString("Basic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramètre basique propose une courbe EQ Gaming non-modifiable.
        /// </summary>
        public static string BasicPresetInstruction {
            get {
                return ResourceManager.GetString("BasicPresetInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basses.
        /// </summary>
        public static string Bass {
            get {
                return ResourceManager.GetString("Bass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basses.
        /// </summary>
        public static string BassBoost {
            get {
                return ResourceManager.GetString("BassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bluetooth.
        /// </summary>
        public static string Bluetooth {
            get {
                return ResourceManager.GetString("Bluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bluetooth Volume.
        /// </summary>
        public static string BluetoothVolume {
            get {
                return ResourceManager.GetString("BluetoothVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Button.
        /// </summary>
        public static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat.
        /// </summary>
        public static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat Boost.
        /// </summary>
        public static string ChatBoost {
            get {
                return ResourceManager.GetString("ChatBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat Boost On/Off.
        /// </summary>
        public static string ChatBoostOnOff {
            get {
                return ResourceManager.GetString("ChatBoostOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat Presets.
        /// </summary>
        public static string ChatPresets {
            get {
                return ResourceManager.GetString("ChatPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat Volume.
        /// </summary>
        public static string ChatVolume {
            get {
                return ResourceManager.GetString("ChatVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la page de contact.
        /// </summary>
        public static string ContactUsLink {
            get {
                return ResourceManager.GetString("ContactUsLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE.
        /// </summary>
        public static string CreateCustomPreset {
            get {
                return ResourceManager.GetString("CreateCustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer une nouvelle préconfiguration personnalisée.
        /// </summary>
        public static string CreateNewCustomPresetTitle {
            get {
                return ResourceManager.GetString("CreateNewCustomPresetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer d&apos;autres préconfigurations.
        /// </summary>
        public static string CreateOther {
            get {
                return ResourceManager.GetString("CreateOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Color.
        /// </summary>
        public static string CustomColor {
            get {
                return ResourceManager.GetString("CustomColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom EQ.
        /// </summary>
        public static string CustomEQ {
            get {
                return ResourceManager.GetString("CustomEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préconfiguration personnalisée.
        /// </summary>
        public static string CustomPreset {
            get {
                return ResourceManager.GetString("CustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez créer une préconfiguration personnalisée que vous aimez pour permettre à vous-même ou à d&apos;autres de profiter d&apos;un son idéal en les appliquant d&apos;un clic..
        /// </summary>
        public static string CustomPresetInstruction {
            get {
                return ResourceManager.GetString("CustomPresetInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préconfigurations personnalisées.
        /// </summary>
        public static string CustomPresets {
            get {
                return ResourceManager.GetString("CustomPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préconfigurations de jeu cycliques.
        /// </summary>
        public static string CycleGamePresets {
            get {
                return ResourceManager.GetString("CycleGamePresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous supprimer cette préconfiguration personnalisée?.
        /// </summary>
        public static string DeleteCustomPresetConfirmation {
            get {
                return ResourceManager.GetString("DeleteCustomPresetConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce paramètre n&apos;est pas associé à votre casque actuel. Le supprimer remplacera votre paramètre Jeu actuel par le paramètre Jeu intégré de votre casque. Voulez-vous continuer?.
        /// </summary>
        public static string DeletingCustomEQWarning {
            get {
                return ResourceManager.GetString("DeletingCustomEQWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce paramètre n&apos;est pas associé à votre casque actuel. Le supprimer remplacera votre paramètre Jeu actuel par le paramètre Jeu intégré de votre casque. Voulez-vous continuer?.
        /// </summary>
        public static string DeletingCustomGameEQWarning {
            get {
                return ResourceManager.GetString("DeletingCustomGameEQWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne pas fermer l&apos;application jusqu&apos;à ce que le processus soit terminé..
        /// </summary>
        public static string DoNotCloseApp {
            get {
                return ResourceManager.GetString("DoNotCloseApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ambient (default)
        ///Normal (sound closely resembles actual sounds).
        /// </summary>
        public static string DynamicScreen1 {
            get {
                return ResourceManager.GetString("DynamicScreen1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à StealthThis mode heightens your awareness of what is going on around you by amplifying quiet sounds over loud ones (ex. amplifies footsteps over gunfire).
        /// </summary>
        public static string DynamicScreen2 {
            get {
                return ResourceManager.GetString("DynamicScreen2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basses.
        ///This mode strengthens the bass of all sounds.
        /// </summary>
        public static string DynamicScreen3 {
            get {
                return ResourceManager.GetString("DynamicScreen3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ambient (par défaut)
        ///Normal (le son correspond étroitement aux sons réels).
        /// </summary>
        public static string DynamicScreen4 {
            get {
                return ResourceManager.GetString("DynamicScreen4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Edit Custom Preset.
        /// </summary>
        public static string EditCustomPreset {
            get {
                return ResourceManager.GetString("EditCustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Éditer la préconfiguration personnalisée.
        /// </summary>
        public static string EditCustomPresetTitle {
            get {
                return ResourceManager.GetString("EditCustomPresetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la page Facebook.
        /// </summary>
        public static string FacebookLink {
            get {
                return ResourceManager.GetString("FacebookLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la page FAQ.
        /// </summary>
        public static string FAQLink {
            get {
                return ResourceManager.GetString("FAQLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème de connectivité.
        /// </summary>
        public static string FeedbackType_Connectivity_Issue {
            get {
                return ResourceManager.GetString("FeedbackType_Connectivity_Issue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autre.
        /// </summary>
        public static string FeedbackType_Other {
            get {
                return ResourceManager.GetString("FeedbackType_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signaler un bogue.
        /// </summary>
        public static string FeedbackType_Report_Bug {
            get {
                return ResourceManager.GetString("FeedbackType_Report_Bug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suggestion.
        /// </summary>
        public static string FeedbackType_Suggestion {
            get {
                return ResourceManager.GetString("FeedbackType_Suggestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Turn on and connect your Windows PC to the Chat Transmitter, then open and connect AirChatGaming through Settings to finish the update..
        /// </summary>
        public static string FirmwareUpdateCompletedAirChattyInstructions1 {
            get {
                return ResourceManager.GetString("FirmwareUpdateCompletedAirChattyInstructions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1. Launch AirChat Gaming through System Tray.
        ///
        ///2. Navigate to AirChat Gaming Settings (FAQ).
        ///
        ///3. Change “Input” to Xbox Chat Transmitter &gt; OK. .
        /// </summary>
        public static string FirmwareUpdateCompletedAirChattyInstructions2 {
            get {
                return ResourceManager.GetString("FirmwareUpdateCompletedAirChattyInstructions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Your Chat Transmitter  automatically connects to your last used Windows PC, meaning you might need to  use your PC’s settings to forget Xbox Wireless Adapter.
        ///Windows Menu &gt; Settings &gt; Device &gt; Bluetooth &amp; Other Devices.  .
        /// </summary>
        public static string FirmwareUpdateCompletedAirChattyInstructions3 {
            get {
                return ResourceManager.GetString("FirmwareUpdateCompletedAirChattyInstructions3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Turn on your headset, connect to your PlayStation console, and open the Xtreme Effects app. .
        /// </summary>
        public static string FirmwareUpdateCompletedAirChattyInstructionsTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdateCompletedAirChattyInstructionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue lors de la mise à jour du firmware..
        /// </summary>
        public static string FirmwareUpdateErrorWarning {
            get {
                return ResourceManager.GetString("FirmwareUpdateErrorWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réaffectation des fonctions.
        /// </summary>
        public static string FunctionRemapping {
            get {
                return ResourceManager.GetString("FunctionRemapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jeu.
        /// </summary>
        public static string Game {
            get {
                return ResourceManager.GetString("Game", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Game Bass.
        /// </summary>
        public static string GameBassLevel {
            get {
                return ResourceManager.GetString("GameBassLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Game Dialog.
        /// </summary>
        public static string GameDialogLevel {
            get {
                return ResourceManager.GetString("GameDialogLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Game Preset.
        /// </summary>
        public static string GamePreset {
            get {
                return ResourceManager.GetString("GamePreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préconfiguration jeu.
        /// </summary>
        public static string GamePresets {
            get {
                return ResourceManager.GetString("GamePresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Game Treble.
        /// </summary>
        public static string GameTrebelLevel {
            get {
                return ResourceManager.GetString("GameTrebelLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Game Volume.
        /// </summary>
        public static string GameVolumeLevel {
            get {
                return ResourceManager.GetString("GameVolumeLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Get App.
        /// </summary>
        public static string GetAppLink {
            get {
                return ResourceManager.GetString("GetAppLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour.
        /// </summary>
        public static string GoBack {
            get {
                return ResourceManager.GetString("GoBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la page Instagram.
        /// </summary>
        public static string InstagramLink {
            get {
                return ResourceManager.GetString("InstagramLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LED Brightness.
        /// </summary>
        public static string LEDBrightness {
            get {
                return ResourceManager.GetString("LEDBrightness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LED Couleur.
        /// </summary>
        public static string LEDColor {
            get {
                return ResourceManager.GetString("LEDColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LED Mode.
        /// </summary>
        public static string LEDMode {
            get {
                return ResourceManager.GetString("LEDMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pourcentage.
        /// </summary>
        public static string Levels {
            get {
                return ResourceManager.GetString("Levels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fonctions pouvant être redéfinies.
        /// </summary>
        public static string MappableFeatures {
            get {
                return ResourceManager.GetString("MappableFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Master Volume.
        /// </summary>
        public static string MasterVolume {
            get {
                return ResourceManager.GetString("MasterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Master Volume Level.
        /// </summary>
        public static string MasterVolumeLevel {
            get {
                return ResourceManager.GetString("MasterVolumeLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic.
        /// </summary>
        public static string Mic {
            get {
                return ResourceManager.GetString("Mic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic Monitor.
        /// </summary>
        public static string MicMonitor {
            get {
                return ResourceManager.GetString("MicMonitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic Monitor Level.
        /// </summary>
        public static string MicMonitorLevel {
            get {
                return ResourceManager.GetString("MicMonitorLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic Monitor Volume.
        /// </summary>
        public static string MicMonitorVolume {
            get {
                return ResourceManager.GetString("MicMonitorVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic Noise Gate.
        /// </summary>
        public static string MicNoiseGate {
            get {
                return ResourceManager.GetString("MicNoiseGate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic Presets.
        /// </summary>
        public static string MicPresets {
            get {
                return ResourceManager.GetString("MicPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mic.
        /// </summary>
        public static string Microphone {
            get {
                return ResourceManager.GetString("Microphone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Micro Gain.
        /// </summary>
        public static string MicSensitivity {
            get {
                return ResourceManager.GetString("MicSensitivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mid.
        /// </summary>
        public static string Mid {
            get {
                return ResourceManager.GetString("Mid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mix.
        /// </summary>
        public static string Mix {
            get {
                return ResourceManager.GetString("Mix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode.
        /// </summary>
        public static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Monitor Volume.
        /// </summary>
        public static string MonitorVolume {
            get {
                return ResourceManager.GetString("MonitorVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Film.
        /// </summary>
        public static string Movie {
            get {
                return ResourceManager.GetString("Movie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fonction multiple.
        /// </summary>
        public static string MultiFunction {
            get {
                return ResourceManager.GetString("MultiFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Musique.
        /// </summary>
        public static string Music {
            get {
                return ResourceManager.GetString("Music", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mute.
        /// </summary>
        public static string Mute {
            get {
                return ResourceManager.GetString("Mute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer une nouvelle préconfiguration personnalisée.
        /// </summary>
        public static string NewCustomEQ {
            get {
                return ResourceManager.GetString("NewCustomEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Noise Gate.
        /// </summary>
        public static string NoiseGate {
            get {
                return ResourceManager.GetString("NoiseGate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Noise Gate On/Off.
        /// </summary>
        public static string NoiseGateOnOff {
            get {
                return ResourceManager.GetString("NoiseGateOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Noise Gate Level.
        /// </summary>
        public static string NoiseGateVolume {
            get {
                return ResourceManager.GetString("NoiseGateVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Normal.
        /// </summary>
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Off.
        /// </summary>
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pc.
        /// </summary>
        public static string PC {
            get {
                return ResourceManager.GetString("PC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Personnalisée.
        /// </summary>
        public static string Personalized {
            get {
                return ResourceManager.GetString("Personalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exemple : myChatbox advanced EQ.
        /// </summary>
        public static string PlaceholcerAdvancePreset {
            get {
                return ResourceManager.GetString("PlaceholcerAdvancePreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plate-forme actuelle.
        /// </summary>
        public static string PlatformMode {
            get {
                return ResourceManager.GetString("PlatformMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Playstation.
        /// </summary>
        public static string PlatformPlaystation {
            get {
                return ResourceManager.GetString("PlatformPlaystation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à XBOX.
        /// </summary>
        public static string PlatformXbox {
            get {
                return ResourceManager.GetString("PlatformXbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettez votre casque hors tension pour terminer le processus de mise à jour..
        /// </summary>
        public static string PleasePowerDeviceOff {
            get {
                return ResourceManager.GetString("PleasePowerDeviceOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une mise à jour firmware est nécessaire pour activer la plupart des fonctionnalités disponibles et pour que votre audio s´optimise sur votre plate-forme sélectionnée. Maintenez votre casque allumé et branché en USB..
        /// </summary>
        public static string PleaseUpdate {
            get {
                return ResourceManager.GetString("PleaseUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez mettre à jour le Firmware.
        /// </summary>
        public static string PleaseUpdateFW {
            get {
                return ResourceManager.GetString("PleaseUpdateFW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Preconfiguration.
        /// </summary>
        public static string Preset {
            get {
                return ResourceManager.GetString("Preset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La préconfiguration a bien été sauvegardée.
        /// </summary>
        public static string PresetSavedText {
            get {
                return ResourceManager.GetString("PresetSavedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la politique de confidentialité.
        /// </summary>
        public static string PrivacyPolicyLink {
            get {
                return ResourceManager.GetString("PrivacyPolicyLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lire plus.
        /// </summary>
        public static string ReadMore {
            get {
                return ResourceManager.GetString("ReadMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Custom Preset by that name already exists.
        /// </summary>
        public static string RepeatedNameInCustomPreset {
            get {
                return ResourceManager.GetString("RepeatedNameInCustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reset.
        /// </summary>
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please rotate your device.
        /// </summary>
        public static string RotateYourDevice {
            get {
                return ResourceManager.GetString("RotateYourDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à For better design and look to use the app, turn your device.
        /// </summary>
        public static string RotateYourDeviceText {
            get {
                return ResourceManager.GetString("RotateYourDeviceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SAUVEGARDER.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder la précponfiguration.
        /// </summary>
        public static string SavePreset {
            get {
                return ResourceManager.GetString("SavePreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ScoutAir.
        /// </summary>
        public static string ScoutAir {
            get {
                return ResourceManager.GetString("ScoutAir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Secondaire.
        /// </summary>
        public static string SecondaryFunction {
            get {
                return ResourceManager.GetString("SecondaryFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour utiliser cette fonction, maintenez enfoncé le bouton secondaire pendant 1 seconde. Sur un système Windows, le bouton secondaire est l&apos;un des boutons sur la boîte. S’il est impossible de changer la fonction secondaire, le bouton secondaire est sur le casque..
        /// </summary>
        public static string SecondaryFunctionInstructions {
            get {
                return ResourceManager.GetString("SecondaryFunctionInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner.
        /// </summary>
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner une couleur.
        /// </summary>
        public static string SelectAColor {
            get {
                return ResourceManager.GetString("SelectAColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select custom preset.
        /// </summary>
        public static string SelectCustomPreset {
            get {
                return ResourceManager.GetString("SelectCustomPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select a preset.
        /// </summary>
        public static string SelectStandardPreset {
            get {
                return ResourceManager.GetString("SelectStandardPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sensivity.
        /// </summary>
        public static string Sensivity {
            get {
                return ResourceManager.GetString("Sensivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature Sound.
        /// </summary>
        public static string SignatureSound {
            get {
                return ResourceManager.GetString("SignatureSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Standard.
        /// </summary>
        public static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stealth.
        /// </summary>
        public static string Stealth {
            get {
                return ResourceManager.GetString("Stealth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stereo.
        /// </summary>
        public static string Stereo {
            get {
                return ResourceManager.GetString("Stereo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stream out Game Level.
        /// </summary>
        public static string StreamOutGameLevel {
            get {
                return ResourceManager.GetString("StreamOutGameLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stream out Mic Level.
        /// </summary>
        public static string StreamOutMicLevel {
            get {
                return ResourceManager.GetString("StreamOutMicLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stream préconfiguration.
        /// </summary>
        public static string StreamPreset {
            get {
                return ResourceManager.GetString("StreamPreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stream préconfigurations.
        /// </summary>
        public static string StreamPresets {
            get {
                return ResourceManager.GetString("StreamPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SuperHuman Hearing.
        /// </summary>
        public static string SuperhumanHearing {
            get {
                return ResourceManager.GetString("SuperhumanHearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SuperHuman Hearing Volume.
        /// </summary>
        public static string SuperhumanHearingVolume {
            get {
                return ResourceManager.GetString("SuperhumanHearingVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée du manuel du produit.
        /// </summary>
        public static string Support700PLink {
            get {
                return ResourceManager.GetString("Support700PLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée du manuel du produit.
        /// </summary>
        public static string Support700v2PLink {
            get {
                return ResourceManager.GetString("Support700v2PLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée du manuel du produit.
        /// </summary>
        public static string Support700v2XLink {
            get {
                return ResourceManager.GetString("Support700v2XLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée du manuel du produit.
        /// </summary>
        public static string Support700XLink {
            get {
                return ResourceManager.GetString("Support700XLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée du manuel du produit.
        /// </summary>
        public static string SupportViperP {
            get {
                return ResourceManager.GetString("SupportViperP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée du manuel du produit.
        /// </summary>
        public static string SupportViperX {
            get {
                return ResourceManager.GetString("SupportViperX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Surround Mode.
        /// </summary>
        public static string SurroundMode {
            get {
                return ResourceManager.GetString("SurroundMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Support technique.
        /// </summary>
        public static string TechSupport {
            get {
                return ResourceManager.GetString("TechSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la page du support technique.
        /// </summary>
        public static string TechSupportLink {
            get {
                return ResourceManager.GetString("TechSupportLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tones Level.
        /// </summary>
        public static string TonesLevel {
            get {
                return ResourceManager.GetString("TonesLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Émetteur.
        /// </summary>
        public static string Transmitter {
            get {
                return ResourceManager.GetString("Transmitter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trebles.
        /// </summary>
        public static string Treble {
            get {
                return ResourceManager.GetString("Treble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trebles.
        /// </summary>
        public static string TrebleBoost {
            get {
                return ResourceManager.GetString("TrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la page Twitter.
        /// </summary>
        public static string TwitterLink {
            get {
                return ResourceManager.GetString("TwitterLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voice prompts Level.
        /// </summary>
        public static string VoicePromptsLevel {
            get {
                return ResourceManager.GetString("VoicePromptsLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L’émetteur n&apos;est pas connecté. Veuillez connecter l´émetteur et rassurez-vous d´avoir l´application démarrée à partir de la barre de notification du système, ou consultez les FAQ de l´application pour des instructions supplémentaires..
        /// </summary>
        public static string WarningTXDisconnected {
            get {
                return ResourceManager.GetString("WarningTXDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Molette.
        /// </summary>
        public static string Wheel {
            get {
                return ResourceManager.GetString("Wheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche l'adresse localisée de la chaîne YouTube.
        /// </summary>
        public static string YoutubeLink {
            get {
                return ResourceManager.GetString("YoutubeLink", resourceCulture);
            }
        }
    }
}
