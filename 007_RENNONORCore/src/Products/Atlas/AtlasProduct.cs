/*
 * Holds the client-side copy of an Atlas headset's audio settings and turns property writes into
 * setting workflows. Each setter builds a new setting object, stores it in its backing field and
 * passes it to ApplySetting, which runs an ApplySettingWorkflow through WorkflowManager. When a
 * workflow finishes, OnWorkflowFinished hands the read-back setting to the base class.
 * OnSettingUpdated stores incoming settings by type and, when asked to broadcast, notifies
 * SettingsListener. Hotkey macros go through an injected persistent-state service, and the NX
 * members keep stream flags, a polling timer and a looping demo audio player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

using Xamarin.Forms;

using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Atlas.Listeners;
using RENNONOR.Core.Products.Atlas.Settings;
using RENNONOR.Core.Products.Atlas.Workflows;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows;
using RENNONOR.Core.Products.Workflows.InputOutputs;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using ChatBoostEnabledSetting = RENNONOR.Core.Products.Atlas.Settings.ChatBoostEnabledSetting;
using GameChatMixSetting = RENNONOR.Core.Products.Atlas.Settings.GameChatMixSetting;
using MicNoiseGateEnabledSetting = RENNONOR.Core.Products.Atlas.Settings.MicNoiseGateEnabledSetting;
using SHHEnabledSetting = RENNONOR.Core.Products.Atlas.Settings.SHHEnabledSetting;

namespace RENNONOR.Core.Products.Atlas
{
	/// <summary>
	/// Provides an interface for applying settings to an <see cref="Atlas"/> product
	/// Each implementation of this class should represent a specific platform
	/// </summary>
	public class AtlasProduct : Product
	{
		#region Constants

		// the NX head orientation and associated camera-frame stream should be output at 30hz
		private const int NX_STREAM_INTERVAL = 1000 / 30;

		// filename for the NX simulation audio (should NOT include file extension)
		private const string NX_DEMO_AUDIO_FILENAME = "NXDemoTrack";

		#endregion

		#region Fields

		/// <summary>
		/// Each setting field below holds the most recent setting object for one device parameter.
		/// It stays null until a setter or OnSettingUpdated assigns it, so reading the matching
		/// property before then throws a NullReferenceException.
		/// </summary>
		GameTrebleBoostLevelSetting _gameTrebleBoostLevelSetting;
		GameTrebleBoostEnabledSetting _gameTrebleBoostEnabledSetting;

		GameBassBoostLevelSetting _gameBassBoostLevelSetting;
		GameBassBoostEnabledSetting _gameBassBoostEnabledSetting;

		GameDialogBoostLevelSetting _gameDialogBoostLevelSetting;
		GameDialogBoostEnabledSetting _gameDialogBoostEnabledSetting;

		MicVolumeLevelSetting _micVolumeLevelSetting;
		MicMuteEnabledSetting _micMuteEnabledSetting;

		MicNoiseGateThresholdSetting _micNoiseGateThresholdSetting;
		MicNoiseGateEnabledSetting _micNoiseGateEnabledSetting;

		MicMonitoringLevelSetting _micMonitoringLevelSetting;
		MicMonitoringEnabledSetting _micMonitoringEnabledSetting;

		/// <summary>
		/// The game/chat balance is a single value with no enabled flag. It is read through the
		/// setting's Mix property rather than Level.
		/// </summary>
		GameChatMixSetting _gameChatMixSetting;

		MasterVolumeLevelSetting _masterVolumeLevelSetting;
		MasterVolumeMuteEnabledSetting _masterVolumeMuteEnabledSetting;

		GameSpatializerEnabledSetting _gameSpatializerEnabledSetting;

		SHHModeSetting _shhModeSetting;
		SHHEnabledSetting _shhEnabledSetting;
		SHHLevelSetting _shhLevelSetting;

		ChatBoostModeSetting _chatBoostModeSetting;
		ChatBoostEnabledSetting _chatBoostEnabledSetting;

		/// <summary>
		/// The three equalizer settings are replaced as whole objects. A change to any part of an
		/// equalizer means building a new equalizer value and assigning it through the matching
		/// property.
		/// </summary>
		GameEqualizerSetting _gameEqualizerSetting;
		ChatEqualizerSetting _chatEqualizerSetting;
		MicEqualizerSetting _micEqualizerSetting;

		/// <summary>
		/// Of the NX setting fields, only _nxSelectedCameraSetting is read with a null check. The
		/// others throw if read before they are filled.
		/// </summary>
		NXEnabledSetting _nxEnabledSetting;
		NXModeSetting _nxModeSetting;
		NXSelectedCameraSetting _nxSelectedCameraSetting;
		NXAvailableCamerasSetting _nxAvailableCamerasSetting;

		/// <summary>
		/// This is not a ProductSetting and never goes through ApplySetting. It changes only
		/// through the private NXHeadOrientation setter.
		/// </summary>
		EulerAngles _nxHeadOrientation;

		ImageSource _nxCameraPreview;

		/// <summary>
		/// Min and max bounds for circumference and arc are read from these objects, so the bounds
		/// follow whichever setting was stored last.
		/// </summary>
		NXHeadCircumferenceSetting _nxHeadCircumferenceSetting;
		NXHeadInterAuralArcSetting _nxHeadInterAuralArcSetting;
		#endregion

		#region Hotkey Properties

		/// <summary>
		/// Assigned once in the constructor from the locator. Every macro property reads or writes
		/// through it on each access, with nothing cached in this class.
		/// </summary>
		public IHotkeysPersistenteState PersistentState { get; private set; }

		#endregion

		#region SettingsListener Property

		/// <summary>
		/// May be null. OnSettingUpdated checks for null before each callback, but the
		/// NXHeadOrientation and NXCameraPreview setters call it directly, so it must be assigned
		/// before those setters run.
		/// </summary>
		public IAtlasSettingsListener SettingsListener { get; set; }

		#endregion

		#region Atlas Properties

		/// <summary>
		/// Pattern shared by the level and enabled properties: the new value is compared exactly
		/// with the stored one, and an equal value does nothing. For example, with 0.5 stored,
		/// writing 0.5 starts no workflow; writing 0.6 replaces the field with a new setting at
		/// once, before any device read-back, and then applies it. The listener is not notified
		/// here; notification happens only through OnSettingUpdated.
		/// </summary>
		public float GameTrebleBoost
		{
			get { return _gameTrebleBoostLevelSetting.Level; }
			set
			{
				if (value != _gameTrebleBoostLevelSetting.Level)
				{
					_gameTrebleBoostLevelSetting = new GameTrebleBoostLevelSetting(value);
					ApplySetting(_gameTrebleBoostLevelSetting);
				}
			}
		}
		/// <summary>
		/// Setting true twice in a row starts only one workflow, because the second write matches
		/// the stored flag.
		/// </summary>
		public bool GameTrebleBoostEnabled
		{
			get { return _gameTrebleBoostEnabledSetting.Enabled; }
			set
			{
				if (value != _gameTrebleBoostEnabledSetting.Enabled)
				{
					_gameTrebleBoostEnabledSetting = new GameTrebleBoostEnabledSetting(value);
					ApplySetting(_gameTrebleBoostEnabledSetting);
				}
			}
		}

		public float GameBassBoost
		{
			get { return _gameBassBoostLevelSetting.Level; }
			set
			{
				if (value != _gameBassBoostLevelSetting.Level)
				{
					_gameBassBoostLevelSetting = new GameBassBoostLevelSetting(value);
					ApplySetting(_gameBassBoostLevelSetting);
				}
			}
		}
		public bool GameBassBoostEnabled
		{
			get { return _gameBassBoostEnabledSetting.Enabled; }
			set
			{
				if (value != _gameBassBoostEnabledSetting.Enabled)
				{
					_gameBassBoostEnabledSetting = new GameBassBoostEnabledSetting(value);
					ApplySetting(_gameBassBoostEnabledSetting);
				}
			}
		}

		public float GameDialogBoost
		{
			get { return _gameDialogBoostLevelSetting.Level; }
			set
			{
				if (value != _gameDialogBoostLevelSetting.Level)
				{
					_gameDialogBoostLevelSetting = new GameDialogBoostLevelSetting(value);
					ApplySetting(_gameDialogBoostLevelSetting);
				}
			}
		}
		public bool GameDialogBoostEnabled
		{
			get { return _gameDialogBoostEnabledSetting.Enabled; }
			set
			{
				if (value != _gameDialogBoostEnabledSetting.Enabled)
				{
					_gameDialogBoostEnabledSetting = new GameDialogBoostEnabledSetting(value);
					ApplySetting(_gameDialogBoostEnabledSetting);
				}
			}
		}

		/// <summary>
		/// Same guard as the game properties. Levels are passed through unchanged, and no clamping
		/// happens here.
		/// </summary>
		public float MicVolumeLevel
		{
			get { return _micVolumeLevelSetting.Level; }
			set
			{
				if (value != _micVolumeLevelSetting.Level)
				{
					_micVolumeLevelSetting = new MicVolumeLevelSetting(value);
					ApplySetting(_micVolumeLevelSetting);
				}
			}
		}
		public bool MicMuteEnabled
		{
			get { return _micMuteEnabledSetting.Enabled; }
			set
			{
				if (value != _micMuteEnabledSetting.Enabled)
				{
					_micMuteEnabledSetting = new MicMuteEnabledSetting(value);
					ApplySetting(_micMuteEnabledSetting);
				}
			}
		}

		/// <summary>
		/// The noise gate threshold is compared and stored through the setting's Threshold
		/// property, not Level.
		/// </summary>
		public float MicNoiseGateThreshold
		{
			get { return _micNoiseGateThresholdSetting.Threshold; }
			set
			{
				if (value != _micNoiseGateThresholdSetting.Threshold)
				{
					_micNoiseGateThresholdSetting = new MicNoiseGateThresholdSetting(value);
					ApplySetting(_micNoiseGateThresholdSetting);
				}
			}
		}
		public bool MicNoiseGateEnabled
		{
			get { return _micNoiseGateEnabledSetting.Enabled; }
			set
			{
				if (value != _micNoiseGateEnabledSetting.Enabled)
				{
					_micNoiseGateEnabledSetting = new MicNoiseGateEnabledSetting(value);
					ApplySetting(_micNoiseGateEnabledSetting);
				}
			}
		}

		public float MicMonitoringLevel
		{
			get { return _micMonitoringLevelSetting.Level; }
			set
			{
				if (value != _micMonitoringLevelSetting.Level)
				{
					_micMonitoringLevelSetting = new MicMonitoringLevelSetting(value);
					ApplySetting(_micMonitoringLevelSetting);
				}
			}
		}
		public bool MicMonitoringEnabled
		{
			get { return _micMonitoringEnabledSetting.Enabled; }
			set
			{
				if (value != _micMonitoringEnabledSetting.Enabled)
				{
					_micMonitoringEnabledSetting = new MicMonitoringEnabledSetting(value);
					ApplySetting(_micMonitoringEnabledSetting);
				}
			}
		}

		/// <summary>
		/// A write equal to the current Mix is ignored. Any other value becomes a new
		/// GameChatMixSetting and is applied.
		/// </summary>
		public float GameChatMix
		{
			get { return _gameChatMixSetting.Mix; }
			set
			{
				if (value != _gameChatMixSetting.Mix)
				{
					_gameChatMixSetting = new GameChatMixSetting(value);
					ApplySetting(_gameChatMixSetting);
				}
			}
		}

		/// <summary>
		/// Master volume level and mute are separate settings, so muting does not change the stored
		/// level.
		/// </summary>
		public float MasterVolumeLevel
		{
			get { return _masterVolumeLevelSetting.Level; }
			set
			{
				if (value != _masterVolumeLevelSetting.Level)
				{
					_masterVolumeLevelSetting = new MasterVolumeLevelSetting(value);
					ApplySetting(_masterVolumeLevelSetting);
				}
			}
		}
		public bool MasterVolumeMuteEnabled
		{
			get { return _masterVolumeMuteEnabledSetting.Enabled; }
			set
			{
				if (value != _masterVolumeMuteEnabledSetting.Enabled)
				{
					_masterVolumeMuteEnabledSetting = new MasterVolumeMuteEnabledSetting(value);
					ApplySetting(_masterVolumeMuteEnabledSetting);
				}
			}
		}

		/// <summary>
		/// Returns a new list on every call, in the fixed order SimHRTF, NxMode, HybridMode.
		/// Callers may change the returned list without affecting later calls, and MockSettings
		/// picks a random entry from it by index.
		/// </summary>
		public List<NX_MODE> AllNXModes
		{
			get
			{
				return new List<NX_MODE>() { NX_MODE.SimHRTF, NX_MODE.NxMode, NX_MODE.HybridMode };
			}
		}

		/// <summary>
		/// Enabling the spatializer first turns NX off. The two cannot be on at once here, and the
		/// NXEnabled setter does the reverse.
		/// </summary>
		public bool GameSpatializerEnabled
		{
			get { return _gameSpatializerEnabledSetting.Enabled; }
			set
			{
				if (value != _gameSpatializerEnabledSetting.Enabled)
				{
					// cannot enable NX and 3D spatialization in hdsp software at the same time
					// also NX will be disabled directly by the HDSP driver  if 3DSpatialization is enabled
					if (value)
					{
						// Here value is true, so NXEnabled receives false. The NX-off workflow
						// therefore starts before the spatializer-on workflow. NXEnabled does
						// nothing to the spatializer when given false, so the two setters do not
						// call each other in a loop.
						this.NXEnabled = !value;
					}

					_gameSpatializerEnabledSetting = new GameSpatializerEnabledSetting(value);
					ApplySetting(_gameSpatializerEnabledSetting);
				}
			}
		}

		/// <summary>
		/// The property type is SSH_MODE while the setting types are named SHH. The guard compares
		/// enum values, so writing the current mode starts no workflow.
		/// </summary>
		public SSH_MODE SHHMode
		{
			get { return _shhModeSetting.Mode; }
			set
			{
				if (value != _shhModeSetting.Mode)
				{
					_shhModeSetting = new SHHModeSetting(value);
					ApplySetting(_shhModeSetting);
				}
			}
		}

		/// <summary>
		/// Returns a new list on each call with the three modes in a fixed order. MockSettings
		/// indexes into it.
		/// </summary>
		public List<SSH_MODE> AllSHHModes
		{
			get
			{
				return new List<SSH_MODE>(){ SSH_MODE.Stock, SSH_MODE.Movie, SSH_MODE.Game };
			}
		}

		public bool SHHEnabled
		{
			get { return _shhEnabledSetting.Enabled; }
			set
			{
				if (value != _shhEnabledSetting.Enabled)
				{
					_shhEnabledSetting = new SHHEnabledSetting(value);
					ApplySetting(_shhEnabledSetting);
				}
			}
		}

		public float SHHLevel
		{
			get { return _shhLevelSetting.Level; }
			set
			{
				if(value != _shhLevelSetting.Level)
				{
					_shhLevelSetting = new SHHLevelSetting(value);
					ApplySetting(_shhLevelSetting);
				}
			}
		}

		public CHAT_BOOST_MODE ChatBoostMode
		{
			get { return _chatBoostModeSetting.Mode; }
			set
			{
				if (value != _chatBoostModeSetting.Mode)
				{
					_chatBoostModeSetting = new ChatBoostModeSetting(value);
					ApplySetting(_chatBoostModeSetting);
				}
			}
		}

		/// <summary>
		/// Returns a new list on each call in a fixed order, used the same way as the other mode
		/// lists.
		/// </summary>
		public List<CHAT_BOOST_MODE> AllChatBoostModes
		{
			get
			{
				return new List<CHAT_BOOST_MODE>() { CHAT_BOOST_MODE.Stock, CHAT_BOOST_MODE.Movies, CHAT_BOOST_MODE.Music };
			}
		}

		public bool ChatBoostEnabled
		{
			get { return _chatBoostEnabledSetting.Enabled; }
			set
			{
				if (value != _chatBoostEnabledSetting.Enabled)
				{
					_chatBoostEnabledSetting = new ChatBoostEnabledSetting(value);
					ApplySetting(_chatBoostEnabledSetting);
				}
			}
		}

		/// <summary>
		/// The log line runs on every write, including writes that turn out to be no-ops. The guard
		/// uses the equalizer type's != operator to decide whether a new setting is built and
		/// applied.
		/// </summary>
		public MaxxAudioEqualizer GameEqualizer
		{
			get { return _gameEqualizerSetting.Equalizer; }
			set
			{
				Logger.I("SET GAME: " + value);
				if(value != _gameEqualizerSetting.Equalizer)
				{
					_gameEqualizerSetting = new GameEqualizerSetting(value); 
					ApplySetting(_gameEqualizerSetting);
                }
			}
		}

		public MaxxAudioEqualizer ChatEqualizer
		{
			get { return _chatEqualizerSetting.Equalizer; }
			set
			{
				Logger.I("SET CHAT: " + value);
				if (value != _chatEqualizerSetting.Equalizer)
				{
					_chatEqualizerSetting = new ChatEqualizerSetting(value);
					ApplySetting(_chatEqualizerSetting);
                }
			}
		}

		public MaxxAudioEqualizer MicEqualizer
		{
			get { return _micEqualizerSetting.Equalizer; }
			set
			{
				Logger.I("SET MIC: " + value);
				if (value != _micEqualizerSetting.Equalizer)
				{
					_micEqualizerSetting = new MicEqualizerSetting(value);
					ApplySetting(_micEqualizerSetting);
                }
			}
		}

		/// <summary>
		/// Unlike most setters, this one has no equality guard. Every write, even of the current
		/// value, builds a new setting and starts a workflow. Enabling NX first sets
		/// GameSpatializerEnabled to false, which starts a workflow only if the spatializer is
		/// currently on.
		/// </summary>
		public bool NXEnabled
		{
			get { return _nxEnabledSetting.Enabled; }
			set
			{
				if (value)
				{
					// cannot enable NX and 3D spatialization in hdsp software at the same time
					this.GameSpatializerEnabled = false;
				}
				_nxEnabledSetting = new NXEnabledSetting(value);
				ApplySetting(_nxEnabledSetting);
			}
		}
		/// <summary>
		/// No equality guard here either, so rewriting the same mode still runs an
		/// ApplySettingWorkflow.
		/// </summary>
		public NX_MODE NXMode
		{
			get { return _nxModeSetting.Mode; }
			set
			{
				_nxModeSetting = new NXModeSetting(value);
				ApplySetting(_nxModeSetting);
			}
		}

		/// <summary>
		/// Tolerates a missing setting. The getter returns null when no camera setting is stored,
		/// and the setter always applies when nothing is stored yet, even if the value is null.
		/// </summary>
		public NXCamera NXCamera
		{
			get { return _nxSelectedCameraSetting?.Camera; }
			set
			{
				if (_nxSelectedCameraSetting is null || value != _nxSelectedCameraSetting.Camera)
				{
					_nxSelectedCameraSetting = new NXSelectedCameraSetting(value);
					ApplySetting(_nxSelectedCameraSetting);
				}
			}
		}

		/// <summary>
		/// Should not set!
		/// </summary>
		public List<NXCamera> AvailableNXCameras
		{
			// Returns the Cameras list held by the stored setting itself. No setter writes the
			// field, so it is filled only when OnSettingUpdated receives an
			// NXAvailableCamerasSetting; before that, reading it throws.
			get
			{
				return _nxAvailableCamerasSetting.Cameras;
			}
		}

		/// <summary>
		/// Fed only from inside this class. The private setter drops unusable samples before they
		/// reach the listener.
		/// </summary>
		public EulerAngles NXHeadOrientation
		{
			get { return _nxHeadOrientation; }
			private set
			{
				// A sample is ignored when it is null, when it equals the stored one, or when
				// Heading or Pitch is NaN. For example, a sample with Heading NaN and Pitch 10
				// leaves the field unchanged and makes no listener call.
				if (value != null && value != _nxHeadOrientation && !double.IsNaN(value.Heading) && !double.IsNaN(value.Pitch))
				{
					_nxHeadOrientation = value;
					this.SettingsListener.OnNXHeadOrientationChanged(value);
				}
			}
		}

		/// <summary>
		/// Ignores null and repeated images. Any other image is stored, logged and passed to
		/// SettingsListener.
		/// </summary>
		public ImageSource NXCameraPreview
		{
			get { return _nxCameraPreview; }
			private set
			{
				if (value != null && value != _nxCameraPreview)
				{ 
					_nxCameraPreview = value;
					Logger.I("_nxCameraPreview: " + _nxCameraPreview);
					this.SettingsListener.OnNXCameraPreviewChanged(value);
				}
			}
		}

		/// <summary>
		/// No clamping happens against NXHeadCircumferenceMin and NXHeadCircumferenceMax. Any value
		/// different from the stored circumference is applied as given.
		/// </summary>
		public float NXHeadCircumference
		{
			get { return _nxHeadCircumferenceSetting.Circumference; }
			set
			{
				if (value != _nxHeadCircumferenceSetting.Circumference)
				{
					_nxHeadCircumferenceSetting = new NXHeadCircumferenceSetting(value);
					ApplySetting(_nxHeadCircumferenceSetting);
				}
			}
		}
		/// <summary>
		/// Both bounds come from the currently stored circumference setting, so they can change
		/// whenever a new setting object replaces it.
		/// </summary>
		public float NXHeadCircumferenceMax
		{
			get { return _nxHeadCircumferenceSetting.MaxCircumference; }
		}
		public float NXHeadCircumferenceMin
		{
			get { return _nxHeadCircumferenceSetting.MinCircumference; }
		}
		/// <summary>
		/// Same scheme as the circumference: exact comparison, no clamping against the arc bounds,
		/// and bounds read from the stored arc setting.
		/// </summary>
		public float NXHeadInterAuralArc
		{
			get { return _nxHeadInterAuralArcSetting.Arc; }
			set
			{
				if (value != _nxHeadInterAuralArcSetting.Arc)
				{
					_nxHeadInterAuralArcSetting = new NXHeadInterAuralArcSetting(value);
					ApplySetting(_nxHeadInterAuralArcSetting);
				}
			}
		}
		public float NXHeadInterAuralArcMax
		{
			get { return _nxHeadInterAuralArcSetting.MaxArc; }
		}
		public float NXHeadInterAuralArcMin
		{
			get { return _nxHeadInterAuralArcSetting.MinArc; }
		}

		/// <summary>
		/// Each macro property is virtual and only forwards to PersistentState. The value pairs a
		/// key string with its modifier list, and a write is stored immediately without any
		/// workflow.
		/// </summary>
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> ThreeDAudioMacro
		{
			get => PersistentState.Get3DAudioHotKey();
			set => this.PersistentState.StoreDAudioHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> ChatBoostMacro
		{
			get => PersistentState.GetChatBoostHotKey();
			set => this.PersistentState.StoreChatBoostHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> GameBassBoostMacro
		{
			get => PersistentState.GetGameBassBoostHotKey();
			set => this.PersistentState.StoreGameBassBoostHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> GameDialogLevelMacro
		{
			get => PersistentState.GetGameDialogLevelHotKey();
			set => this.PersistentState.StoreGameDialogLevelHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> GameSpatializerMacro
		{
			get => PersistentState.GetGameSpetializerHotKey();
			set => this.PersistentState.StoreGameSpetializerHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> GameTrebleBoostMacro
		{
			get => PersistentState.GetGameTrebleBoostHotKey();
			set => this.PersistentState.StoreGameTrebleBoostHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> MasterMuteMacro
		{
			get => PersistentState.GetMasterMuteHotKey();
			set => this.PersistentState.StoreMasterMuteHotKey(value);
        }
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> MicMuteMacro
		{
			get => PersistentState.GetMicMuteHotKey();
			set => this.PersistentState.StoreMicMuteHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> NoiseGateMacro
		{
			get => PersistentState.GetNoiseGateHotKey();
			set => this.PersistentState.StoreNoiseGateHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> VariableMicMonitoringMacro
		{
			get => PersistentState.GetVariableMicMonitoringHotKey();
			set => this.PersistentState.StoreVariableMicMonitoringHotKey(value);
		}
		public virtual Tuple<string, List<Hotkeys.KeyModifiers>> SHHMacro
		{
			get => PersistentState.GetSuperhumanHearingHotKey();
			set => this.PersistentState.StoreSuperhumanHearingHotKey(value);
		}

		#endregion

		#region Derived Product Implementation

		/// <summary>
		/// Builds a new set on every read, filled with random values for each setting this class
		/// tracks. Levels are drawn between 0 and 1, and flags come from a draw above 0.5.
		/// </summary>
		protected override HashSet<ProductSetting> MockSettings
		{
			get
			{
				// default stubs for non-mock-able settings
				HashSet<ProductSetting> settings = new HashSet<ProductSetting>();
				settings.Add(new GameTrebleBoostLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new GameTrebleBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new GameBassBoostLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new GameBassBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new GameDialogBoostLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new GameDialogBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new MicVolumeLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new MicMuteEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new MicNoiseGateThresholdSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new MicNoiseGateEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new MicMonitoringLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new MicMonitoringEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new GameChatMixSetting(Core.Utilities.Utilities.Random(0f, 1f)));

				settings.Add(new MasterVolumeLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));
				settings.Add(new MasterVolumeMuteEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				settings.Add(new GameSpatializerEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				// Modes are chosen by a random index into the fresh mode lists. SHH, chat boost
				// and NX modes use the same selection.
				settings.Add(new SHHModeSetting(AllSHHModes[Core.Utilities.Utilities.Random(0, AllSHHModes.Count)]));
				settings.Add(new SHHEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));
				settings.Add(new SHHLevelSetting(Core.Utilities.Utilities.Random(0f, 1f)));

				settings.Add(new ChatBoostModeSetting(AllChatBoostModes[Core.Utilities.Utilities.Random(0, AllChatBoostModes.Count)]));
				settings.Add(new ChatBoostEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));

				// Each mock equalizer is built from ten independent random values between 0 and 1.
				settings.Add(new GameEqualizerSetting(
					new MaxxAudioEqualizer(Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f))));

				settings.Add(new ChatEqualizerSetting(
					new MaxxAudioEqualizer(Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f),
										   Core.Utilities.Utilities.Random(0f, 1f))));

				settings.Add(new MicEqualizerSetting(
				new MaxxAudioEqualizer(Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f),
									   Core.Utilities.Utilities.Random(0f, 1f))));

				settings.Add(new NXEnabledSetting(Core.Utilities.Utilities.Random(0f, 1f) > 0.5f));
				settings.Add(new NXModeSetting(AllNXModes[Core.Utilities.Utilities.Random(0, AllNXModes.Count)]));
				// The selected camera name matches the first name the loop below produces, so the
				// mock selection is always one of the mock cameras.
				settings.Add(new NXSelectedCameraSetting("Dummy 1"));
				var cameras = new List<string>();
				// With i running from 0 to 4, the list becomes "Dummy 1" through "Dummy 5".
				for (int i = 0; i < 5; i++)
				{
					cameras.Add(string.Format("Dummy {0}", i + 1));
				}
				settings.Add(new NXAvailableCamerasSetting(cameras));

				// The head sizes are drawn from byte ranges: circumference between 35 and 75, and
				// arc between 15 and 40.
				settings.Add(new NXHeadCircumferenceSetting(Core.Utilities.Utilities.Random((byte)35, (byte)75)));
				settings.Add(new NXHeadInterAuralArcSetting(Core.Utilities.Utilities.Random((byte)15, (byte)40)));

				return settings;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:RENNONOR.Core.Products.Atlas.AtlasProduct"/> class.
		/// </summary>
		public AtlasProduct()
		{
			Logger.T("");
			// The resolved IPersistentState is stored as IHotkeysPersistenteState. All hotkey
			// macros depend on this resolution succeeding at construction time.
			PersistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
		}

		/// <summary>
		/// Applies the setting.
		/// </summary>
		/// <param name="input">Input.</param>
		protected override void ApplySetting(ApplySettingWorkflowInput input)
		{
			// Only starts the workflow and returns. The outcome arrives later through
			// OnWorkflowFinished.
			WorkflowManager.Run(new ApplySettingWorkflow(input));
		}

		/// <summary>
		/// Updates the stored setting according to the type of setting given.
		/// </summary>
		/// <param name="broadcast">If set to <c>true</c> broadcast.</param>
		/// <param name="setting">Setting.</param>
		protected override void OnSettingUpdated(ProductSetting setting, bool broadcast = false)
		{
			// The base class handles the update first. Setting types not matched below are handled
			// only there.
			base.OnSettingUpdated(setting, broadcast);

			Logger.D(string.Format("settings: {0}, broadcast: {1}", setting.GetType().Name, broadcast));

			// game settings
			if (setting is GameTrebleBoostLevelSetting game_treble_boost_level_setting)
			{
				// In every branch the field is overwritten whether or not broadcast is set. The
				// listener callback fires only when broadcast is true and a listener exists, so
				// with the default false the value changes silently.
				_gameTrebleBoostLevelSetting = game_treble_boost_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameTrebleBoostLevelChanged(game_treble_boost_level_setting.Level);
			}
			else if (setting is GameTrebleBoostEnabledSetting game_treble_boost_enabled_setting)
			{
				_gameTrebleBoostEnabledSetting = game_treble_boost_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameTrebleBoostEnabledChanged(game_treble_boost_enabled_setting.Enabled);
			}
			else if (setting is GameBassBoostLevelSetting game_bass_boost_level_setting)
			{
				_gameBassBoostLevelSetting = game_bass_boost_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameBassBoostLevelChanged(game_bass_boost_level_setting.Level);
			}
			else if (setting is GameBassBoostEnabledSetting game_bass_boost_enabled_setting)
			{
				_gameBassBoostEnabledSetting = game_bass_boost_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameBassBoostEnabledChanged(game_bass_boost_enabled_setting.Enabled);
			}
			else if (setting is GameDialogBoostLevelSetting game_dialog_boost_level_setting)
			{
				_gameDialogBoostLevelSetting = game_dialog_boost_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameDialogBoostLevelChanged(game_dialog_boost_level_setting.Level);
			}
			else if (setting is GameDialogBoostEnabledSetting game_dialog_boost_enabled_setting)
			{
				_gameDialogBoostEnabledSetting = game_dialog_boost_enabled_setting;

				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameDialogBoostEnabledChanged(game_dialog_boost_enabled_setting.Enabled);
			}

			// mic/headset settings
			else if (setting is MicVolumeLevelSetting mic_volume_level_setting)
			{
				_micVolumeLevelSetting = mic_volume_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicVolumeLevelChanged(mic_volume_level_setting.Level);
			}
			else if (setting is MicMuteEnabledSetting mic_mute_enabled_setting)
			{
				_micMuteEnabledSetting = mic_mute_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicMuteEnabledChanged(mic_mute_enabled_setting.Enabled);
			}
			else if (setting is MicNoiseGateThresholdSetting mic_noise_gate_threshold_setting)
			{
				_micNoiseGateThresholdSetting = mic_noise_gate_threshold_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicNoiseGateThresholdChanged(mic_noise_gate_threshold_setting.Threshold);
			}
			else if (setting is MicNoiseGateEnabledSetting mic_noise_gate_enabled_setting)
			{
				_micNoiseGateEnabledSetting = mic_noise_gate_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicNoiseGateEnabledChanged(mic_noise_gate_enabled_setting.Enabled);
			}
			else if (setting is MicMonitoringLevelSetting mic_monitoring_level_setting)
			{
				_micMonitoringLevelSetting = mic_monitoring_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicMonitoringLevelChanged(mic_monitoring_level_setting.Level);
			}
			else if (setting is MicMonitoringEnabledSetting mic_monitoring_enabled_setting)
			{
				_micMonitoringEnabledSetting = mic_monitoring_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicMonitoringEnabledChanged(mic_monitoring_enabled_setting.Enabled);
			}

			// balance settings
			else if (setting is GameChatMixSetting game_chat_mix_setting)
			{
				_gameChatMixSetting = game_chat_mix_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameChatMixChanged(game_chat_mix_setting.Mix);
			}

			// master volume settings
			else if (setting is MasterVolumeLevelSetting master_volume_level_setting)
			{
				_masterVolumeLevelSetting = master_volume_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMasterVolumeLevelChanged(master_volume_level_setting.Level);
			}
			else if (setting is MasterVolumeMuteEnabledSetting master_volume_mute_enabled_setting)
			{
				_masterVolumeMuteEnabledSetting = master_volume_mute_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMasterVolumeMuteEnabledChanged(master_volume_mute_enabled_setting.Enabled);
			}

			// game spatializer
			else if (setting is GameSpatializerEnabledSetting game_spatializer_enabled_setting)
			{
				_gameSpatializerEnabledSetting = game_spatializer_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameSpatializerEnabledChanged(game_spatializer_enabled_setting.Enabled);
			}

			// shh settings
			else if (setting is SHHModeSetting shh_mode_setting)
			{
				_shhModeSetting = shh_mode_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnSHHModeChanged(shh_mode_setting.Mode);
			}
			else if (setting is SHHEnabledSetting shh_enabled_setting)
			{
				_shhEnabledSetting = shh_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnSHHEnabledChanged(shh_enabled_setting.Enabled);
			}
			else if (setting is SHHLevelSetting shh_level_setting)
			{
				_shhLevelSetting = shh_level_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnSHHLevelChanged(shh_level_setting.Level);
			}

			// chat settings
			else if (setting is ChatBoostModeSetting chat_boost_mode_setting)
			{
				_chatBoostModeSetting = chat_boost_mode_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnChatBoostModeChanged(chat_boost_mode_setting.Mode);
			}
			else if (setting is ChatBoostEnabledSetting chat_boost_enabled_setting)
			{
				_chatBoostEnabledSetting = chat_boost_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnChatBoostEnabledChanged(chat_boost_enabled_setting.Enabled);
			}

			// equalizers
			else if (setting is GameEqualizerSetting game_eq_setting)
			{
				_gameEqualizerSetting = game_eq_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnGameEqualizerChanged(game_eq_setting.Equalizer);
			}
			else if (setting is ChatEqualizerSetting chat_eq_setting)
			{
				_chatEqualizerSetting = chat_eq_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnChatEqualizerChanged(chat_eq_setting.Equalizer);
			}
			else if (setting is MicEqualizerSetting mic_eq_setting)
			{
				_micEqualizerSetting = mic_eq_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnMicEqualizerChanged(mic_eq_setting.Equalizer);
			}

			// NX Settings
			else if (setting is NXEnabledSetting nx_enabled_setting)
			{
				// Storing an NX setting here does not turn the spatializer off. Mutual exclusion
				// is enforced only by the public setters.
				_nxEnabledSetting = nx_enabled_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnNXEnabledChanged(nx_enabled_setting.Enabled);
			}
			else if (setting is NXModeSetting nx_mode_setting)
			{
				_nxModeSetting = nx_mode_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnNXModeChanged(nx_mode_setting.Mode);
			}
			else if (setting is NXSelectedCameraSetting nx_selected_camera_setting)
			{
				_nxSelectedCameraSetting = nx_selected_camera_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnNXSelectedCameraChanged(nx_selected_camera_setting.Camera);
			}
			else if (setting is NXAvailableCamerasSetting nx_available_cameras_setting)
			{
				// This is the only place the available-camera list is assigned.
				_nxAvailableCamerasSetting = nx_available_cameras_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnNXAvailableCamerasChanged(nx_available_cameras_setting.Cameras);
			}
			else if (setting is NXHeadCircumferenceSetting nx_head_circumference_setting)
			{
				_nxHeadCircumferenceSetting = nx_head_circumference_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnNXHeadCircumferenceChanged(nx_head_circumference_setting.Circumference);
			}
			else if (setting is NXHeadInterAuralArcSetting nx_head_inter_aural_arc_setting)
			{
				_nxHeadInterAuralArcSetting = nx_head_inter_aural_arc_setting;
				if (broadcast && this.SettingsListener != null)
					this.SettingsListener.OnNXHeadInterAuralChanged(nx_head_inter_aural_arc_setting.Arc);
			}
		}

		/// <summary>
		/// Called when a workflow completes, regardless if it's successful or not.
		/// </summary>
		/// <param name="workflow">Workflow.</param>
		/// <param name="output">Output.</param>
		protected override void OnWorkflowFinished(Workflow workflow, WorkflowOutput output)
		{
			// Every finished workflow is logged. Only ApplySettingWorkflow results are acted on.
			Logger.I(string.Format("workflow: {0}, output: {1}", workflow.GetType().Name, output));

			if (workflow is ApplySettingWorkflow applySettingWorkflow)
			{
				// This cast requires the workflow's Output to be an ApplySettingWorkflowOutput;
				// any other type throws an InvalidCastException.
				ApplySettingWorkflowOutput applySettingWorkflowOutput = (ApplySettingWorkflowOutput)applySettingWorkflow.Output;
				// Workflows that belong to a different product instance are ignored. This keeps
				// one product from taking another's read-back.
				if (applySettingWorkflowOutput.Product == this)
				{
					ProductSetting readBack = applySettingWorkflowOutput.ReadbackSetting;
					// The setting read back from the device is passed to the base class, not the
					// value originally requested.
					this.OnSettingApplicationSucceeded(readBack);
				}
			}
		}

		#endregion

		#region Nuance/NX Bindings

		/// <summary>
		/// These flags record what callers asked for through the Enable methods and can be read
		/// from outside. They are set even when the stream itself does not start.
		/// </summary>
		public bool IsNXHeadOrientationStreamEnabled { get; private set; }
		public bool IsNXCamneraPreviewStreamEnabled { get; private set; }
		public bool IsNXDemoAudioEnabled { get; private set; }

		/// <summary>
		/// Null whenever no stream timer is running. StopNXStreamTimer always leaves it null.
		/// </summary>
		private Timer NXStreamPollTimer { get; set; }

		private void CheckStartStopNXTrackingAndStreamTimer()
		{

		}
		
		/// <summary>
		/// Stopping first guarantees at most one timer, so calling this twice does not stack
		/// Elapsed handlers. The interval is 1000 / 30 in integer math, which gives 33 ms, or about
		/// 30.3 ticks per second.
		/// </summary>
		private void StartNXStreamTimer()
		{
			// ensure timer started only once
			StopNXStreamTimer();

			Logger.T("");

			// create the timer
			NXStreamPollTimer = new Timer(NX_STREAM_INTERVAL);
			NXStreamPollTimer.Elapsed += OnNXStreamTimer;
			// With AutoReset true the timer keeps firing every interval, and the handler runs on a
			// thread-pool thread, not the UI thread.
			NXStreamPollTimer.AutoReset = true;
			NXStreamPollTimer.Enabled = true;
		}
		/// <summary>
		/// Can be called repeatedly or with no timer running; it only resets the property to null.
		/// </summary>
		private void StopNXStreamTimer()
		{
			if (NXStreamPollTimer != null)
			{
				NXStreamPollTimer.Stop();
				// The handler is detached before Dispose, so a tick already queued does not keep
				// this product referenced through the event.
				NXStreamPollTimer.Elapsed -= OnNXStreamTimer;
				NXStreamPollTimer.Dispose();
			}
			NXStreamPollTimer = null;
		}
		private void OnNXStreamTimer(object source, ElapsedEventArgs args)
		{
		}

		/// <summary>
		/// Logs the current NX camera, mode and enabled state, then records the flag. Reading
		/// NXMode or NXEnabled here throws if those settings have not been stored yet.
		/// </summary>
		public void EnableNXHeadOrientationStream(bool enabled)
		{
			Logger.D(string.Format("enabled: {0}", enabled));
			Logger.D("NXCamera: " + NXCamera.ToString(this.NXCamera));
			Logger.D(string.Format("NXMode: {0}", NXMode));
			Logger.D(string.Format("NXEnabled: {0}", NXEnabled));

			IsNXHeadOrientationStreamEnabled = enabled;

			CheckStartStopNXTrackingAndStreamTimer();
		}

		/// <summary>
		/// Works the same way as the head orientation method but sets the camera preview flag. Both
		/// go through the same start/stop check.
		/// </summary>
		public void EnableNXCameraPreviewStream(bool enabled)
		{
			Logger.T(string.Format("enabled: {0}", enabled));
			Logger.I("NXCamera: " + NXCamera.ToString(this.NXCamera));
			Logger.I(string.Format("NXMode: {0}", NXMode));
			Logger.I(string.Format("NXEnabled: {0}", NXEnabled));

			IsNXCamneraPreviewStreamEnabled = enabled;

			// start/stop the preview stream
			CheckStartStopNXTrackingAndStreamTimer();
		}
		
		/// <summary>
		/// Creates the player the first time audio is enabled and keeps it afterwards. Enabling
		/// while already playing does not restart the track, and disabling stops it without
		/// releasing the player.
		/// </summary>
		public void EnableNXDemoAudio(bool enabled)
		{

			if (enabled)
			{
				if (_NXDemoAudioPlayer == null)
				{
					// NewInstance makes DependencyService build a fresh platform player instead of
					// a shared one. It is initialised once with a file name that has no extension.
					_NXDemoAudioPlayer = DependencyService.Get<IAudioPlayer>(DependencyFetchTarget.NewInstance);
					_NXDemoAudioPlayer.Init(NX_DEMO_AUDIO_FILENAME);
				}
				// Loop is skipped when the player is already Playing. Repeated enable calls
				// therefore leave the current playback untouched.
				if (_NXDemoAudioPlayer?.PlaybackState != AudioPlaybackState.Playing)
				{
					_NXDemoAudioPlayer?.Loop();
				}
			}
			else
			{
				_NXDemoAudioPlayer?.Stop();
			}

			// The flag is set after the player calls, so it reflects the last request even if
			// playback did not start.
			this.IsNXDemoAudioEnabled = enabled;
		}

		#endregion

		#region Nuance/NX Members

		/// <summary>
		/// Stays null until demo audio is first enabled. After that it lives as long as this
		/// product, and only Stop is called on it.
		/// </summary>
		private IAudioPlayer _NXDemoAudioPlayer;

		#endregion
	}
}
