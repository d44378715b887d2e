namespace RENNONOR.Presentation.Desktop.Localization {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localized_fr {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localized_fr() {
        }
        /// <summary>
        ///   Retourne l'instance ResourceManager en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RENNONOR.Presentation.Desktop.Localization.Localized.fr", typeof(Localized_fr).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appuyez sur une touche pour assigner.
        /// </summary>
        internal static string AssigningKeys {
            get {
                return ResourceManager.GetString("AssigningKeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez sélectionner un ou plusieurs boutons ou touches..
        /// </summary>
        internal static string AssigningKeysText {
            get {
                return ResourceManager.GetString("AssigningKeysText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres audio.
        /// </summary>
        internal static string AudioSettings {
            get {
                return ResourceManager.GetString("AudioSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Audio 3D.
        /// </summary>
        internal static string Audio3D {
            get {
                return ResourceManager.GetString("Audio3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Personnalisation audio 3D.
        /// </summary>
        internal static string Audio3DPersonalization {
            get {
                return ResourceManager.GetString("Audio3DPersonalization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrêter le casque lorsque le PC est en veille.
        /// </summary>
        internal static string AutoShutOff {
            get {
                return ResourceManager.GetString("AutoShutOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BassBoost.
        /// </summary>
        internal static string BassBoost {
            get {
                return ResourceManager.GetString("BassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisé pour déterminer le foyer audio 3D..
        /// </summary>
        internal static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ChatBoost.
        /// </summary>
        internal static string ChatBoost {
            get {
                return ResourceManager.GetString("ChatBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ChatEQ.
        /// </summary>
        internal static string ChatEQ {
            get {
                return ResourceManager.GetString("ChatEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ChatPresets.
        /// </summary>
        internal static string ChatPresets {
            get {
                return ResourceManager.GetString("ChatPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez sur Assigner....
        /// </summary>
        internal static string ClickToAssign {
            get {
                return ResourceManager.GetString("ClickToAssign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecté.
        /// </summary>
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tableau de bord.
        /// </summary>
        internal static string Dashboard {
            get {
                return ResourceManager.GetString("Dashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal de diagnostic.
        /// </summary>
        internal static string DiagnosticLog {
            get {
                return ResourceManager.GetString("DiagnosticLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de diagnostic.
        /// </summary>
        internal static string DiagnosticSettings {
            get {
                return ResourceManager.GetString("DiagnosticSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Augmentation des voix.
        /// </summary>
        internal static string DialogBoost {
            get {
                return ResourceManager.GetString("DialogBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Merci de votre confiance.
        ///
        ///Cliquez Oui pour lancer la procédure d&apos;installation des pilotes logiciel nécessaires à l&apos;activation de vos nouveaux périphériques le Yun 4.0 et SuperHuman Hearing.
        ///
        ///Cliquez Non pour retour au tableau de bord..
        /// </summary>
        internal static string DriverPopupDescription {
            get {
                return ResourceManager.GetString("DriverPopupDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous installer les pilotes?.
        /// </summary>
        internal static string DriverPopupQuestion {
            get {
                return ResourceManager.GetString("DriverPopupQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation des pilotes. Yun4.0 &amp; SuperHuman Hearing.
        /// </summary>
        internal static string DriverPopupTitle {
            get {
                return ResourceManager.GetString("DriverPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appuyer sur n&apos;importe quelle touche..
        /// </summary>
        internal static string EnterTheKeyboardKey {
            get {
                return ResourceManager.GetString("EnterTheKeyboardKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour firmware.
        /// </summary>
        internal static string FirmwareUpdate {
            get {
                return ResourceManager.GetString("FirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version firmware.
        /// </summary>
        internal static string FirmwareVersion {
            get {
                return ResourceManager.GetString("FirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fonction.
        /// </summary>
        internal static string Function {
            get {
                return ResourceManager.GetString("Function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gain.
        /// </summary>
        internal static string Gain {
            get {
                return ResourceManager.GetString("Gain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jeu.
        /// </summary>
        internal static string Game {
            get {
                return ResourceManager.GetString("Game", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GameBassBoost.
        /// </summary>
        internal static string GameBassBoost {
            get {
                return ResourceManager.GetString("GameBassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GameDialogLevel.
        /// </summary>
        internal static string GameDialogLevel {
            get {
                return ResourceManager.GetString("GameDialogLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GameEQ.
        /// </summary>
        internal static string GameEQ {
            get {
                return ResourceManager.GetString("GameEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GamePresets.
        /// </summary>
        internal static string GamePreset {
            get {
                return ResourceManager.GetString("GamePreset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GameSpatializer.
        /// </summary>
        internal static string GameSpatializer {
            get {
                return ResourceManager.GetString("GameSpatializer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GameTrebelBoost.
        /// </summary>
        internal static string GameTrebelBoost {
            get {
                return ResourceManager.GetString("GameTrebelBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Globale.
        /// </summary>
        internal static string GlobalPresets {
            get {
                return ResourceManager.GetString("GlobalPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tour de tête (cm).
        /// </summary>
        internal static string HeadCircumference {
            get {
                return ResourceManager.GetString("HeadCircumference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arc binaural (cm).
        /// </summary>
        internal static string HeadInterAuralArc {
            get {
                return ResourceManager.GetString("HeadInterAuralArc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer le suivi des mouvements de tête.
        /// </summary>
        internal static string Headtracking {
            get {
                return ResourceManager.GetString("Headtracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aide.
        /// </summary>
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyAlreadyInUse.
        /// </summary>
        internal static string HotkeyAlreadyInUse {
            get {
                return ResourceManager.GetString("HotkeyAlreadyInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyAudioThreeD.
        /// </summary>
        internal static string HotkeyAudioThreeD {
            get {
                return ResourceManager.GetString("HotkeyAudioThreeD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyChatBoost.
        /// </summary>
        internal static string HotkeyChatBoost {
            get {
                return ResourceManager.GetString("HotkeyChatBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyGameBassBoost.
        /// </summary>
        internal static string HotkeyGameBassBoost {
            get {
                return ResourceManager.GetString("HotkeyGameBassBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyGameDialogBoost.
        /// </summary>
        internal static string HotkeyGameDialogBoost {
            get {
                return ResourceManager.GetString("HotkeyGameDialogBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyGameSpatializer.
        /// </summary>
        internal static string HotkeyGameSpatializer {
            get {
                return ResourceManager.GetString("HotkeyGameSpatializer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyGameTrebleBoost.
        /// </summary>
        internal static string HotkeyGameTrebleBoost {
            get {
                return ResourceManager.GetString("HotkeyGameTrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyMasterMute.
        /// </summary>
        internal static string HotkeyMasterVolumeMute {
            get {
                return ResourceManager.GetString("HotkeyMasterVolumeMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyMicrophoneMonitoring.
        /// </summary>
        internal static string HotkeyMicrophoneMonitoring {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneMonitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyMicrophoneMute.
        /// </summary>
        internal static string HotkeyMicrophoneMute {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeyMicrophoneNoiseGate.
        /// </summary>
        internal static string HotkeyMicrophoneNoiseGate {
            get {
                return ResourceManager.GetString("HotkeyMicrophoneNoiseGate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HotkeySuperhumanHearing.
        /// </summary>
        internal static string HotkeySuperhumanHearing {
            get {
                return ResourceManager.GetString("HotkeySuperhumanHearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Raccourcis.
        /// </summary>
        internal static string Hotkeys {
            get {
                return ResourceManager.GetString("Hotkeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Touches.
        /// </summary>
        internal static string Keys {
            get {
                return ResourceManager.GetString("Keys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Niveau.
        /// </summary>
        internal static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Niveau de journalisation.
        /// </summary>
        internal static string LogLevel {
            get {
                return ResourceManager.GetString("LogLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Macro.
        /// </summary>
        internal static string Macro {
            get {
                return ResourceManager.GetString("Macro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MasterMute.
        /// </summary>
        internal static string MasterMute {
            get {
                return ResourceManager.GetString("MasterMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MicMute.
        /// </summary>
        internal static string MicMute {
            get {
                return ResourceManager.GetString("MicMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MicPresets.
        /// </summary>
        internal static string MicPresets {
            get {
                return ResourceManager.GetString("MicPresets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MasterVolume.
        /// </summary>
        internal static string MasterVolume {
            get {
                return ResourceManager.GetString("MasterVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Micro.
        /// </summary>
        internal static string Microphone {
            get {
                return ResourceManager.GetString("Microphone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MonitorVolume.
        /// </summary>
        internal static string MonitorVolume {
            get {
                return ResourceManager.GetString("MonitorVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Porte Audio.
        /// </summary>
        internal static string NoiseGate {
            get {
                return ResourceManager.GetString("NoiseGate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seuil de la Porte Audio.
        /// </summary>
        internal static string NoiseGateThreshold {
            get {
                return ResourceManager.GetString("NoiseGateThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à On.
        /// </summary>
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volumes de sortie.
        /// </summary>
        internal static string OutputDevices {
            get {
                return ResourceManager.GetString("OutputDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture en cours.
        /// </summary>
        internal static string Playing {
            get {
                return ResourceManager.GetString("Playing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préréglages.
        /// </summary>
        internal static string Presets {
            get {
                return ResourceManager.GetString("Presets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prévisualiser.
        /// </summary>
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        internal static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrement.
        /// </summary>
        internal static string Recording {
            get {
                return ResourceManager.GetString("Recording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RÃ©initialiser.
        /// </summary>
        internal static string ResetEQ {
            get {
                return ResourceManager.GetString("ResetEQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Restaurer.
        /// </summary>
        internal static string Restore {
            get {
                return ResourceManager.GetString("Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos paramètres seront restaurés dans leurs configurations originales..
        /// </summary>
        internal static string RestoreText {
            get {
                return ResourceManager.GetString("RestoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basses.
        /// </summary>
        internal static string Rumble {
            get {
                return ResourceManager.GetString("Rumble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode d&apos;utilisation.
        /// </summary>
        internal static string RunMode {
            get {
                return ResourceManager.GetString("RunMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer les journaux maintenant.
        /// </summary>
        internal static string SendLogNow {
            get {
                return ResourceManager.GetString("SendLogNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SuperHuman Hearing.
        /// </summary>
        internal static string SuperhumanHearing {
            get {
                return ResourceManager.GetString("SuperhumanHearing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Info-bulles.
        /// </summary>
        internal static string ToolTips {
            get {
                return ResourceManager.GetString("ToolTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aigus.
        /// </summary>
        internal static string TrebleBoost {
            get {
                return ResourceManager.GetString("TrebleBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour.
        /// </summary>
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour le firmware.
        /// </summary>
        internal static string UpdateFirmware {
            get {
                return ResourceManager.GetString("UpdateFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Écouter votre vrai son.
        /// </summary>
        internal static string VariableMicMonitoring {
            get {
                return ResourceManager.GetString("VariableMicMonitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volume.
        /// </summary>
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mix.
        /// </summary>
        internal static string Mix {
            get {
                return ResourceManager.GetString("Mix", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat.
        /// </summary>
        internal static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres audio avancés.
        /// </summary>
        internal static string AdvancedAudio {
            get {
                return ResourceManager.GetString("AdvancedAudio", resourceCulture);
            }
        }
    }
}
