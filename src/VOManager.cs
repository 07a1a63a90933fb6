/*
 * Caches voice-over AudioClips per voice id and hands them out as atoms (objects, predicates, verb
 * phrases, finishers, conjunctions), specials, scene intros and outros, and tutorial lines. The
 * lazily created VOManager singleton holds one VO4Gentelman per id. LoadForSelection fills only
 * its Specials, Load fills the atom dictionaries and marks it FullyLoaded, and LoadScene adds
 * scene clips only after that. VO4Gentelman reads clips from Resources, or from .wav files on disk
 * when the workshop flags are on and the path is not under VO/. The Get*Clip methods try a
 * specific dictionary, then a fallback one, and on mobile load missing atoms from Resources on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class VOManager : MonoBehaviour
{
	/// <summary>
	/// Clip store for one voice id; every dictionary is keyed by clip name, which the getters
	/// receive as voId.
	/// </summary>
	[Serializable]
	public class VO4Gentelman
	{
		/// <summary>
		/// Set by Load even when LoadVoOnFly skips reading atoms, so it means Load ran, not that
		/// the dictionaries are filled; VOManager.IsLoaded and VOManager.Load read it.
		/// </summary>
		public bool FullyLoaded;

		/// <summary>
		/// Each special key filled by LoadSpecials maps to all its variant clips; GetSpecialClip
		/// picks one of them at random.
		/// </summary>
		public Dictionary<string, List<AudioClip>> Specials = new Dictionary<string, List<AudioClip>>();

		public Dictionary<string, AudioClip> Objects = new Dictionary<string, AudioClip>();

		/// <summary>
		/// Starts as a copy of every object clip and is then overridden by the Subjects folder, so
		/// it holds both kinds of clip.
		/// </summary>
		public Dictionary<string, AudioClip> Subjects = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> PredicatesSingle = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> PredicatesPlural = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> VerbphrasesSingle = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> VerbphrasesSingleAlternative = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> VerbphrasesPlural = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> VerbphrasesPluralAlternative = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> Finishers = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> FinishersAlternative = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> Conjuctions = new Dictionary<string, AudioClip>();

		public Dictionary<string, AudioClip> ConjuctionsAlternative = new Dictionary<string, AudioClip>();

		/// <summary>
		/// Shared by the intro folder and both outro folders; a name found in more than one is
		/// overwritten by the later folder, and entries from earlier scenes stay until UnloadAll.
		/// </summary>
		public Dictionary<string, AudioClip> IntrosOutros = new Dictionary<string, AudioClip>();

		/// <summary>
		/// Returns an array that is empty, never null, when nothing is found; clip names come from
		/// the file name on disk or the asset name in Resources.
		/// </summary>
		private AudioClip[] LoadClipsFromPath(string path)
		{
			if (GameSettings.Instance.ShowLoadResourceLogs)
			{
				Debug.Log("LoadClipsFromPath: " + path);
			}
			// Normalised first so the VO/ prefix check and the Directory calls see forward
			// slashes, e.g. VO\X becomes VO/X.
			path = path.Replace("\\", "/");
			// Paths under VO/ always come from bundled Resources; any other path is read as a
			// directory on disk only when both the Steam and workshop flags are on, and otherwise
			// also goes to Resources.LoadAll.
			if (GameState.Instance.SteamEnabled && GameState.Instance.SteamWorkshopEnabled && !path.StartsWith("VO/"))
			{
				List<AudioClip> list = new List<AudioClip>();
				// A missing directory is logged and yields an empty array rather than an
				// exception.
				if (!Directory.Exists(path))
				{
					Debug.LogError("LoadClipsFromPath doesn't exist! " + path);
				}
				else
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(path);
					if (directoryInfo != null)
					{
						FileInfo[] files = directoryInfo.GetFiles();
						if (files != null)
						{
							foreach (FileInfo fileInfo in files)
							{
								// The extension test is case-insensitive; files other than .wav
								// are skipped.
								if (fileInfo != null && fileInfo.Extension.ToLower() == ".wav")
								{
									string filePath = fileInfo.FullName.Replace("\\", "/");
									string urlPrefix = "file://";
									if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
									{
										urlPrefix = "file:///";
									}
									WWW www = new WWW(urlPrefix + filePath);
									// Spins on the calling thread until the request finishes, so
									// the method returns its clips synchronously.
									while (!www.isDone)
									{
									}
									AudioClip audioClip = www.GetAudioClip(false, false);
									if (audioClip)
									{
										// Renamed to the upper-cased file name without extension,
										// e.g. hello.wav becomes HELLO; clips from Resources keep
										// their asset name's case instead.
										audioClip.name = fileInfo.Name.Replace(fileInfo.Extension, string.Empty).ToUpper();
										list.Add(audioClip);
									}
									if (www.assetBundle)
									{
										www.assetBundle.Unload(false);
									}
									www.Dispose();
								}
							}
						}
					}
				}
				return list.ToArray();
			}
			return Resources.LoadAll(path, typeof(AudioClip)).Cast<AudioClip>().ToArray();
		}

		/// <summary>
		/// Releases the audio data of every clip and empties every dictionary; pass false when
		/// several voices are unloaded in a row so Resources.UnloadUnusedAssets runs once, as
		/// VOManager.Reset does.
		/// </summary>
		public void UnloadAll(bool unloadUnusedAssets = true)
		{
			// Keys are only read inside each loop and the dictionary is cleared after it, so no
			// collection is changed while it is enumerated.
			foreach (string key in Specials.Keys)
			{
				foreach (AudioClip item in Specials[key])
				{
					item.UnloadAudioData();
				}
				Specials[key].Clear();
			}
			Specials.Clear();
			// Objects and Subjects can hold the same clip instances, since Load copies every
			// object clip into Subjects.
			foreach (string key in Objects.Keys)
			{
				Objects[key].UnloadAudioData();
			}
			Objects.Clear();
			foreach (string key in Subjects.Keys)
			{
				Subjects[key].UnloadAudioData();
			}
			Subjects.Clear();
			foreach (string key in PredicatesSingle.Keys)
			{
				PredicatesSingle[key].UnloadAudioData();
			}
			PredicatesSingle.Clear();
			foreach (string key in PredicatesPlural.Keys)
			{
				PredicatesPlural[key].UnloadAudioData();
			}
			PredicatesPlural.Clear();
			foreach (string key in VerbphrasesSingle.Keys)
			{
				VerbphrasesSingle[key].UnloadAudioData();
			}
			VerbphrasesSingle.Clear();
			foreach (string key in VerbphrasesSingleAlternative.Keys)
			{
				VerbphrasesSingleAlternative[key].UnloadAudioData();
			}
			VerbphrasesSingleAlternative.Clear();
			foreach (string key in VerbphrasesPlural.Keys)
			{
				VerbphrasesPlural[key].UnloadAudioData();
			}
			VerbphrasesPlural.Clear();
			foreach (string key in VerbphrasesPluralAlternative.Keys)
			{
				VerbphrasesPluralAlternative[key].UnloadAudioData();
			}
			VerbphrasesPluralAlternative.Clear();
			foreach (string key in Finishers.Keys)
			{
				Finishers[key].UnloadAudioData();
			}
			Finishers.Clear();
			foreach (string key in FinishersAlternative.Keys)
			{
				FinishersAlternative[key].UnloadAudioData();
			}
			FinishersAlternative.Clear();
			foreach (string key in Conjuctions.Keys)
			{
				Conjuctions[key].UnloadAudioData();
			}
			Conjuctions.Clear();
			foreach (string key in ConjuctionsAlternative.Keys)
			{
				ConjuctionsAlternative[key].UnloadAudioData();
			}
			ConjuctionsAlternative.Clear();
			foreach (string key in IntrosOutros.Keys)
			{
				IntrosOutros[key].UnloadAudioData();
			}
			IntrosOutros.Clear();
			if (unloadUnusedAssets)
			{
				if (GameSettings.Instance.ShowUnloadAssetsLogs)
				{
					Debug.Log("VOManager.UnloadALL() | UnloadUnusedAssets");
				}
				Resources.UnloadUnusedAssets();
			}
		}

		/// <summary>
		/// Expects the voice's Atoms folder; on mobile (LoadVoOnFly) nothing is read here and the
		/// getters load clips on demand instead.
		/// </summary>
		public void Load(string path)
		{
			if (GameSettings.Instance.ShowLoadResourceLogs)
			{
				Debug.Log("Load VO from path: " + path);
			}
			if (!VOManager.Instance.LoadVoOnFly())
			{
				AudioClip[] clips = LoadClipsFromPath(path + "/Objects/Objects");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED OBJECT RESOURCE: " + audioClip.name);
					}
					// Objects uses Add, so two clips with the same name throw ArgumentException;
					// every other dictionary uses the indexer, where the last clip with a name
					// wins.
					Objects.Add(audioClip.name, audioClip);
					Subjects.Add(audioClip.name, audioClip);
				}
				clips = LoadClipsFromPath(path + "/Objects/Subjects");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED SUBJECT RESOURCE: " + audioClip.name);
					}
					// Overrides or extends the object copies, e.g. a subject clip named CAT
					// replaces the object clip CAT in Subjects only.
					Subjects[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Predicates/Single");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED PREDICATE SINGLE RESOURCE: " + audioClip.name);
					}
					PredicatesSingle[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Predicates/Plural");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED PREDICATE PLURAL RESOURCE: " + audioClip.name);
					}
					PredicatesPlural[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Verbphrases/Single/Normal");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED VERBPHRASE SINGLE RESOURCE: " + audioClip.name);
					}
					VerbphrasesSingle[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Verbphrases/Single/Alternative");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED VERBPHRASE SINGLE ALTERNATIVE RESOURCE: " + audioClip.name);
					}
					VerbphrasesSingleAlternative[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Verbphrases/Plural/Normal");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED VERBPHRASE PLURAL RESOURCE: " + audioClip.name);
					}
					VerbphrasesPlural[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Verbphrases/Plural/Alternative");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED VERBPHRASE PLURAL ALTERNATIVE RESOURCE: " + audioClip.name);
					}
					VerbphrasesPluralAlternative[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Finishers/Normal");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED FINISHER RESOURCE: " + audioClip.name);
					}
					Finishers[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Finishers/Alternative");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED FINISHER ALTERNATIVE RESOURCE: " + audioClip.name);
					}
					FinishersAlternative[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Conjuctions/Normal");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED CONJUCTION RESOURCE: " + audioClip.name);
					}
					Conjuctions[audioClip.name] = audioClip;
				}
				clips = LoadClipsFromPath(path + "/Conjuctions/Alternative");
				foreach (AudioClip audioClip in clips)
				{
					if (GameSettings.Instance.ShowLoadResourceLogs)
					{
						MonoBehaviour.print("LOADED CONJUCTION ALTERNATIVE RESOURCE: " + audioClip.name);
					}
					ConjuctionsAlternative[audioClip.name] = audioClip;
				}
			}
			FullyLoaded = true;
		}

		/// <summary>
		/// Fills ten fixed keys; a second call on the same object throws because LoadSpecial uses
		/// Add, and VOManager only calls it on freshly created objects.
		/// </summary>
		public void LoadSpecials(string path)
		{
			if (GameSettings.Instance.ShowLoadResourceLogs)
			{
				Debug.Log("Load Specials VO from path: " + path);
			}
			LoadSpecial("NAME", path + "/NAME");
			LoadSpecial("INTRODUCTION", path + "/INTRODUCTION");
			LoadSpecial("HAHA", path + "/HAHA");
			LoadSpecial("PAIN_SMALL", path + "/PAIN_SMALL");
			LoadSpecial("PAIN_BIG", path + "/PAIN_BIG");
			LoadSpecial("MUMBLE", path + "/MUMBLE");
			LoadSpecial("THINK_SHORT", path + "/THINK_SHORT");
			LoadSpecial("THINK_LONG", path + "/THINK_LONG");
			LoadSpecial("MISTAKE", path + "/MISTAKE");
			LoadSpecial("FALL", path + "/FALL");
		}

		/// <summary>
		/// An empty or missing folder still stores an empty list, so GetSpecialClip later returns
		/// null instead of logging a missing key.
		/// </summary>
		private void LoadSpecial(string name, string path)
		{
			List<AudioClip> list = new List<AudioClip>();
			AudioClip[] clips = LoadClipsFromPath(path);
			foreach (AudioClip audioClip in clips)
			{
				if (GameSettings.Instance.ShowLoadResourceLogs)
				{
					MonoBehaviour.print("LOADED SPECIAL " + name + "  RESOURCE: " + audioClip.name);
				}
				list.Add(audioClip);
			}
			Specials.Add(name, list);
		}

		/// <summary>
		/// When the scene owner is in game, Owner-prefixed folders are read, e.g.
		/// .../Scenes/S1/OwnerIntro and .../Scenes/S1/OwnerOutro/0.
		/// </summary>
		public void LoadScene(string path)
		{
			string prefix = string.Empty;
			if (SceneController.Instance && SceneController.Instance.IsSceneOwnerInGame())
			{
				prefix = "Owner";
			}
			AudioClip[] introClips = LoadClipsFromPath(path + "/" + prefix + "Intro");
			// Falls back to the unprefixed folders when the Owner intro folder is empty; the reset
			// prefix also applies to both outro loads below, so Owner outros are not read in that
			// case.
			if (SceneController.Instance && SceneController.Instance.IsSceneOwnerInGame() && (introClips == null || introClips.Length <= 0))
			{
				if (GameSettings.Instance.ShowOtherLogs)
				{
					Debug.LogError("There is no introAudioClips! " + path + "/" + prefix + "Intro. Reading standard clips...");
				}
				prefix = string.Empty;
				introClips = LoadClipsFromPath(path + "/" + prefix + "Intro");
			}
			foreach (AudioClip audioClip in introClips)
			{
				if (GameSettings.Instance.ShowLoadResourceLogs)
				{
					MonoBehaviour.print("LOADED INTRO RESOURCE: " + audioClip.name + " " + audioClip.length);
				}
				IntrosOutros[audioClip.name] = audioClip;
			}
			AudioClip[] outro0Clips = LoadClipsFromPath(path + "/" + prefix + "Outro/0");
			foreach (AudioClip audioClip in outro0Clips)
			{
				if (GameSettings.Instance.ShowLoadResourceLogs)
				{
					MonoBehaviour.print("LOADED OUTRO 0 RESOURCE: " + audioClip.name);
				}
				IntrosOutros[audioClip.name] = audioClip;
			}
			AudioClip[] outro1Clips = LoadClipsFromPath(path + "/" + prefix + "Outro/1");
			foreach (AudioClip audioClip in outro1Clips)
			{
				if (GameSettings.Instance.ShowLoadResourceLogs)
				{
					MonoBehaviour.print("LOADED OUTRO 1 RESOURCE: " + audioClip.name);
				}
				IntrosOutros[audioClip.name] = audioClip;
			}
		}
	}

	/// <summary>
	/// Cleared in OnDestroy so the next Instance access builds a new manager.
	/// </summary>
	private static VOManager _Instance;

	/// <summary>
	/// Keyed by VO id; an entry may hold only specials (from LoadForSelection) or also atoms (from
	/// Load).
	/// </summary>
	public Dictionary<string, VO4Gentelman> VO4Gentelmen = new Dictionary<string, VO4Gentelman>();

	/// <summary>
	/// Filled once by LoadTutorial, keyed by asset name.
	/// </summary>
	public Dictionary<string, AudioClip> VOTutorial = new Dictionary<string, AudioClip>();

	public static VOManager Instance
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed manager as missing.
			if (_Instance == null)
			{
				GameObject gameObject = new GameObject();
				gameObject.name = "VOManager";
				_Instance = gameObject.AddComponent<VOManager>();
				// With VO enabled, creation preloads the specials of every voice available in
				// game, so the first access may read many folders.
				if (GameSettings.Instance.EnableVO)
				{
					Google2u.GentelmenListRow[] gentelmanList = GentelmenListManager.GetGentelmanList(false, false);
					foreach (Google2u.GentelmenListRow gentelmenListRow in gentelmanList)
					{
						if (GentelmenListManager.IsGentelmanAvailableInGame(gentelmenListRow))
						{
							_Instance.LoadForSelection(gentelmenListRow._VO_ID);
						}
					}
				}
				// Keeps the manager and its clip cache across scene loads.
				UnityEngine.Object.DontDestroyOnLoad(_Instance);
			}
			return _Instance;
		}
	}

	public static bool IsInstance()
	{
		// Uses Unity's implicit bool: false both before creation and after destruction; unlike
		// Instance, it never creates the manager.
		return _Instance;
	}

	private void OnDestroy()
	{
		_Instance = null;
	}

	/// <summary>
	/// Unloads every voice with UnloadAll(false) and every tutorial clip, then calls
	/// Resources.UnloadUnusedAssets a single time; voices, including the specials loaded at
	/// creation, must be loaded again afterwards.
	/// </summary>
	public void Reset()
	{
		if (GameSettings.Instance.ShowOtherLogs)
		{
			Debug.Log("VOManager.Reset()");
		}
		if (VO4Gentelmen.Count > 0)
		{
			foreach (string key in VO4Gentelmen.Keys)
			{
				VO4Gentelmen[key].UnloadAll(false);
			}
			VO4Gentelmen.Clear();
		}
		if (VOTutorial.Count > 0)
		{
			foreach (string key in VOTutorial.Keys)
			{
				VOTutorial[key].UnloadAudioData();
			}
			VOTutorial.Clear();
		}
		if (GameSettings.Instance.ShowUnloadAssetsLogs)
		{
			Debug.Log("VOManager.Reset() | UnloadUnusedAssets");
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// True only after Load ran for the id; LoadForSelection alone leaves FullyLoaded false.
	/// </summary>
	private bool IsLoaded(string gentelmanId)
	{
		VO4Gentelman value;
		return VO4Gentelmen.TryGetValue(gentelmanId, out value) && value.FullyLoaded;
	}

	/// <summary>
	/// Uses the bundled Resources folder if it exists in the project; otherwise looks for a
	/// matching additional VO entry. Potter's own additional VO entry is used even over his folder.
	/// </summary>
	public string GetGentelmanVoPath(string gentelmanId)
	{
		// The folder check uses a path relative to the process working directory. Example: an id X
		// with no such folder and no matching entry falls through both loops to VO/X.
		if (!Directory.Exists("Assets/Resources/VO/" + gentelmanId))
		{
			foreach (GentelmenListManager.AdditionalVO additionalVO in GentelmenListManager.AdditionalVOList)
			{
				if (additionalVO._VO_ID == gentelmanId)
				{
					return additionalVO._Path;
				}
			}
		}
		// Runs whether or not the folder exists, and matches only one hard-coded id.
		foreach (GentelmenListManager.AdditionalVO additionalVO2 in GentelmenListManager.AdditionalVOList)
		{
			if (additionalVO2._VO_ID == "Potter" && gentelmanId == "Potter")
			{
				return additionalVO2._Path;
			}
		}
		return "VO/" + gentelmanId;
	}

	/// <summary>
	/// Loads only specials, once per id; a later Load on the same id still adds atoms because
	/// FullyLoaded stays false.
	/// </summary>
	public void LoadForSelection(string gentelmanId)
	{
		if (GameSettings.Instance.ShowLoadResourceLogs)
		{
			Debug.Log("LoadForSelection VO for: " + gentelmanId);
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			VO4Gentelman gentelmanVO = new VO4Gentelman();
			gentelmanVO.LoadSpecials(GetGentelmanVoPath(gentelmanId) + "/Specials");
			VO4Gentelmen.Add(gentelmanId, gentelmanVO);
		}
	}

	/// <summary>
	/// For a known id, reads atoms only if not yet done; for an unknown id, reads both atoms and
	/// specials and registers the entry.
	/// </summary>
	public void Load(string gentelmanId)
	{
		if (GameSettings.Instance.ShowLoadResourceLogs)
		{
			Debug.Log("Load VO for: " + gentelmanId);
		}
		if (VO4Gentelmen.TryGetValue(gentelmanId, out var value))
		{
			if (!value.FullyLoaded)
			{
				value.Load(GetGentelmanVoPath(gentelmanId) + "/Atoms");
			}
		}
		else
		{
			value = new VO4Gentelman();
			value.Load(GetGentelmanVoPath(gentelmanId) + "/Atoms");
			value.LoadSpecials(GetGentelmanVoPath(gentelmanId) + "/Specials");
			VO4Gentelmen.Add(gentelmanId, value);
		}
	}

	/// <summary>
	/// Needs Load first: an id known only from LoadForSelection is logged as not found and nothing
	/// is loaded.
	/// </summary>
	public void LoadScene(string gentelmanId, string sceneId)
	{
		if (!GameSettings.Instance.EnableVO)
		{
			return;
		}
		if (IsLoaded(gentelmanId))
		{
			VO4Gentelmen[gentelmanId].LoadScene(GetGentelmanVoPath(gentelmanId) + "/Scenes/" + sceneId);
		}
		else
		{
			Debug.Log("VOManager::LoadScene: Gentleman " + gentelmanId + " not found");
		}
	}

	public void LoadTutorial()
	{
		if (!GameSettings.Instance.EnableVO)
		{
			return;
		}
		if (GameSettings.Instance.ShowLoadResourceLogs)
		{
			Debug.Log("VOManager.LoadTutorial starting: " + VOTutorial.Count);
		}
		// Skipped while any tutorial clip is present, so repeated calls read nothing until Reset
		// clears the dictionary.
		if (VOTutorial.Count == 0)
		{
			// Each asset is cast to AudioClip, so any other asset type under TUTORIAL throws
			// InvalidCastException.
			UnityEngine.Object[] assets = Resources.LoadAll("TUTORIAL");
			foreach (UnityEngine.Object asset in assets)
			{
				if (GameSettings.Instance.ShowLoadResourceLogs)
				{
					MonoBehaviour.print("LOADED INTRO RESOURCE: " + asset.name + " " + ((AudioClip)asset).length);
				}
				VOTutorial[asset.name] = (AudioClip)asset;
			}
		}
		if (GameSettings.Instance.ShowLoadResourceLogs)
		{
			Debug.Log("VOManager.LoadTutorial finished: " + VOTutorial.Count);
		}
	}

	/// <summary>
	/// True on mobile platforms; then Load leaves the atom dictionaries empty and each getter falls
	/// back to Resources.Load per clip.
	/// </summary>
	public bool LoadVoOnFly()
	{
		return Application.isMobilePlatform;
	}

	/// <summary>
	/// Plural tries PredicatesPlural, then PredicatesSingle; singular tries only PredicatesSingle.
	/// Returns null when VO is off, the id is unknown or no clip matches.
	/// </summary>
	public AudioClip GetPredicateClip(string gentelmanId, string voId, bool plural)
	{
		AudioClip value = null;
		if (!GameSettings.Instance.EnableVO)
		{
			return value;
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			Debug.LogError("GetPredicateClip - VO4Gentelmen doesn't contain: " + gentelmanId);
			return null;
		}
		string gentelmanVoPath = GetGentelmanVoPath(gentelmanId);
		if (plural)
		{
			VO4Gentelmen[gentelmanId].PredicatesPlural.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				// Clips loaded on demand are not stored in the dictionaries, so each call goes
				// through Resources.Load again.
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Predicates/Plural/" + voId);
			}
		}
		if (!value)
		{
			VO4Gentelmen[gentelmanId].PredicatesSingle.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Predicates/Single/" + voId);
			}
		}
		return value;
	}

	/// <summary>
	/// With plural and alternative both set, the order is plural alternative, plural normal, single
	/// alternative, single normal, and the first clip found wins; clearing either flag drops the
	/// matching steps.
	/// </summary>
	public AudioClip GetVerbphraseClip(string gentelmanId, string voId, bool plural, bool alternative)
	{
		AudioClip value = null;
		if (!GameSettings.Instance.EnableVO)
		{
			return value;
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			Debug.LogError("GetVerbphraseClip - VO4Gentelmen doesn't contain: " + gentelmanId);
			return null;
		}
		string gentelmanVoPath = GetGentelmanVoPath(gentelmanId);
		if (plural)
		{
			if (alternative)
			{
				VO4Gentelmen[gentelmanId].VerbphrasesPluralAlternative.TryGetValue(voId, out value);
				if (!value && LoadVoOnFly())
				{
					value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Verbphrases/Plural/Alternative/" + voId);
				}
			}
			if (!alternative || value == null)
			{
				VO4Gentelmen[gentelmanId].VerbphrasesPlural.TryGetValue(voId, out value);
				if (!value && LoadVoOnFly())
				{
					value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Verbphrases/Plural/Normal/" + voId);
				}
			}
		}
		if (!value)
		{
			if (alternative)
			{
				VO4Gentelmen[gentelmanId].VerbphrasesSingleAlternative.TryGetValue(voId, out value);
				if (!value && LoadVoOnFly())
				{
					value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Verbphrases/Single/Alternative/" + voId);
				}
			}
			if (!value)
			{
				VO4Gentelmen[gentelmanId].VerbphrasesSingle.TryGetValue(voId, out value);
				if (!value && LoadVoOnFly())
				{
					value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Verbphrases/Single/Normal/" + voId);
				}
			}
		}
		return value;
	}

	/// <summary>
	/// Subject lookup falls back to Objects; when preloaded, Subjects already holds every object
	/// clip, so the fallback mainly matters when loading on demand.
	/// </summary>
	public AudioClip GetObjectClip(string gentelmanId, string voId, bool subject)
	{
		AudioClip value = null;
		if (!GameSettings.Instance.EnableVO)
		{
			return value;
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			Debug.LogError("GetObjectClip - VO4Gentelmen doesn't contain: " + gentelmanId);
			return null;
		}
		string gentelmanVoPath = GetGentelmanVoPath(gentelmanId);
		if (subject)
		{
			VO4Gentelmen[gentelmanId].Subjects.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Objects/Subjects/" + voId);
			}
		}
		if (!value)
		{
			VO4Gentelmen[gentelmanId].Objects.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Objects/Objects/" + voId);
			}
		}
		return value;
	}

	/// <summary>
	/// Tries the alternative finisher first, then the normal one, each with its own on-demand load.
	/// </summary>
	public AudioClip GetFinisherClip(string gentelmanId, string voId, bool alternative)
	{
		AudioClip value = null;
		if (!GameSettings.Instance.EnableVO)
		{
			return value;
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			Debug.LogError("GetFinisherClip - VO4Gentelmen doesn't contain: " + gentelmanId);
			return null;
		}
		string gentelmanVoPath = GetGentelmanVoPath(gentelmanId);
		if (alternative)
		{
			VO4Gentelmen[gentelmanId].FinishersAlternative.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Finishers/Alternative/" + voId);
			}
		}
		if (!value)
		{
			VO4Gentelmen[gentelmanId].Finishers.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Finishers/Normal/" + voId);
			}
		}
		return value;
	}

	/// <summary>
	/// With alternative set, the alternative conjunction is tried first, then the normal one.
	/// </summary>
	public AudioClip GetConnectorClip(string gentelmanId, string voId, bool alternative)
	{
		AudioClip value = null;
		if (!GameSettings.Instance.EnableVO)
		{
			return value;
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			Debug.LogError("GetConnectorClip - VO4Gentelmen doesn't contain: " + gentelmanId);
			return null;
		}
		// The on-demand paths use the same Conjuctions folder spelling as Load, so both read the
		// same files.
		string gentelmanVoPath = GetGentelmanVoPath(gentelmanId);
		if (alternative)
		{
			VO4Gentelmen[gentelmanId].ConjuctionsAlternative.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Conjuctions/Alternative/" + voId);
			}
		}
		if (!value)
		{
			VO4Gentelmen[gentelmanId].Conjuctions.TryGetValue(voId, out value);
			if (!value && LoadVoOnFly())
			{
				value = Resources.Load<AudioClip>(gentelmanVoPath + "/Atoms/Conjuctions/Normal/" + voId);
			}
		}
		return value;
	}

	/// <summary>
	/// Unlike the atom getters this does not check EnableVO; clipName is upper-cased to match the
	/// keys from LoadSpecials, e.g. mumble finds MUMBLE.
	/// </summary>
	public AudioClip GetSpecialClip(string gentelmanId, string clipName)
	{
		if (GameSettings.Instance.ShowOtherLogs)
		{
			Debug.Log("GetSpecialClip: " + gentelmanId + " - " + clipName);
		}
		if (!VO4Gentelmen.ContainsKey(gentelmanId))
		{
			Debug.LogError("GetSpecialClip - VO4Gentelmen doesn't contain: " + gentelmanId);
			return null;
		}
		if (!VO4Gentelmen[gentelmanId].Specials.ContainsKey(clipName.ToUpper()))
		{
			Debug.LogError("GetSpecialClip - VO4Gentelmen[id].Specials doesn't contain: " + clipName.ToUpper());
			return null;
		}
		List<AudioClip> list = VO4Gentelmen[gentelmanId].Specials[clipName.ToUpper()];
		AudioClip result = null;
		if (list.Count > 0)
		{
			// Integer Random.Range excludes its upper bound, so a list of three picks index 0, 1
			// or 2.
			result = list[UnityEngine.Random.Range(0, list.Count)];
		}
		return result;
	}

	/// <summary>
	/// Any missing id, including every id before LoadTutorial runs, falls back to a random MUMBLE
	/// special of a hard-coded voice, which logs an error and returns null if that voice has no
	/// entry.
	/// </summary>
	public AudioClip GetTutorialClip(string id)
	{
		if (VOTutorial.ContainsKey(id))
		{
			return VOTutorial[id];
		}
		return GetSpecialClip("Potter", "MUMBLE");
	}

	/// <summary>
	/// Does nothing but log; calling it through Instance forces the singleton and its preloaded
	/// specials to be created.
	/// </summary>
	public void Touch()
	{
		if (GameSettings.Instance.ShowOtherLogs)
		{
			Debug.Log("VOManager - touch to load assets");
		}
	}
}
