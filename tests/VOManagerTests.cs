/*
 * Tests the voice-over manager against WAV files written into a fresh temporary folder that
 * becomes the working directory, laid out like the Assets/Resources tree per character. It covers
 * what is loaded on first use and what on Load or LoadScene, how each clip getter falls back
 * between variants, reading on demand on Android, the tutorial fallback, Reset, and voice packs
 * read from extra paths when the workshop flags are on. Each test has its own folder, deleted in
 * Dispose after the base restores the working directory.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class VOManagerTests : SceneTest
{
	/// <summary>
	/// xUnit constructs the class once per test, so each test gets its own folder.
	/// </summary>
	private readonly string Folder = Directory.CreateTempSubdirectory("vo").FullName;

	public VOManagerTests()
	{
		// Switched before Begin so the relative asset paths resolve inside the folder.
		Directory.SetCurrentDirectory(Folder);
		Add<SceneController>("SceneController").SceneName = "WestWorld";
		Begin();
	}

	/// <summary>Writes a silent 8-bit mono WAV file of that length.</summary>
	private void Wav(string path, float seconds)
	{
		path = Path.Combine(Folder, path);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// The cast truncates: 0.5 s at 1000 samples per second is 500 one-byte samples.
		int rate = 1000, size = (int)(seconds * rate);
		using (var writer = new BinaryWriter(File.Create(path)))
		{
			// RIFF size is 36 header bytes plus the data; the fmt chunk says PCM, one channel,
			// 1000 Hz, one byte per sample, 8 bits.
			writer.Write("RIFF".ToCharArray()); writer.Write(36 + size); writer.Write("WAVEfmt ".ToCharArray());
			writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(rate); writer.Write(rate); writer.Write((short)1); writer.Write((short)8);
			// Every sample is 128, the midpoint of unsigned 8-bit PCM, so the file is silent.
			writer.Write("data".ToCharArray()); writer.Write(size); writer.Write(Enumerable.Repeat((byte)128, size).ToArray());
		}
	}

	/// <summary>
	/// Relative to the temporary folder that is the working directory.
	/// </summary>
	private const string Potter = "Assets/Resources/VO/Potter/";

	[Fact]
	public void LoadsTheSpecialsOfTheAvailableCharactersOnFirstUseAndTheAtomsOnLoad()
	{
		Wav(Potter + "Specials/HAHA/Haha.wav", 0.5f);
		Wav(Potter + "Atoms/Objects/Objects/Gold.wav", 0.1f);
		Wav(Potter + "Atoms/Objects/Subjects/Gold.wav", 0.2f);
		VOManager vo = VOManager.Instance;
		// Three characters are keyed on first use, one more than the harness settings list.
		Assert.Equal(new[] { "Potter", "Wizard", "Marilyn" }, vo.VO4Gentelmen.Keys);
		VOManager.VO4Gentelman potter = vo.VO4Gentelmen["Potter"];
		// Ten special categories exist before Load, HAHA holding the 0.5 s clip; objects stay
		// empty until Load.
		Assert.Equal((10, 0.5f, 0), (potter.Specials.Count, potter.Specials["HAHA"][0].length, potter.Objects.Count));
		vo.Load("Potter");
		// Objects and Subjects are separate folders, told apart by the lengths 0.1 and 0.2.
		Assert.Equal((0.1f, 0.2f), (potter.Objects["Gold"].length, potter.Subjects["Gold"].length));
	}

	[Fact]
	public void LoadsTheOwnerIntroWhenTheOwnerPlaysAndTheStandardOneWhenThereIsNone()
	{
		Wav(Potter + "Scenes/WestWorld/OwnerIntro/Owner.wav", 0.1f);
		Wav(Potter + "Scenes/WestWorld/Intro/Standard.wav", 0.1f);
		Wav(Potter + "Scenes/HobbitCave/Intro/Hobbit.wav", 0.1f);
		Wav(Potter + "Scenes/HobbitCave/Outro/1/Bye.wav", 0.1f);
		VOManager vo = VOManager.Instance;
		// LoadScene before Load adds no intros.
		vo.LoadScene("Potter", "WestWorld");
		Assert.Empty(vo.VO4Gentelmen["Potter"].IntrosOutros);
		vo.Load("Potter");
		// After Load, WestWorld gives its owner intro and not the standard one.
		vo.LoadScene("Potter", "WestWorld");
		Assert.Equal(new[] { "Owner" }, vo.VO4Gentelmen["Potter"].IntrosOutros.Keys);
		// HobbitCave adds its intro and outro keys after the ones already there.
		SceneController.Instance.SceneName = "HobbitCave";
		vo.LoadScene("Potter", "HobbitCave");
		Assert.Equal(new[] { "Owner", "Hobbit", "Bye" }, vo.VO4Gentelmen["Potter"].IntrosOutros.Keys);
	}

	[Fact]
	public void EachGetterFallsBackInItsOrder()
	{
		Wav(Potter + "Atoms/Predicates/Single/Shoot.wav", 0.1f);
		Wav(Potter + "Atoms/Verbphrases/Plural/Alternative/Ride.wav", 0.3f);
		Wav(Potter + "Atoms/Verbphrases/Single/Normal/Ride.wav", 0.1f);
		Wav(Potter + "Atoms/Verbphrases/Single/Normal/Rope.wav", 0.1f);
		Wav(Potter + "Atoms/Finishers/Normal/End.wav", 0.1f);
		Wav(Potter + "Atoms/Conjuctions/Alternative/And.wav", 0.3f);
		Wav(Potter + "Atoms/Conjuctions/Normal/And.wav", 0.1f);
		Wav(Potter + "Atoms/Conjuctions/Normal/But.wav", 0.1f);
		Wav(Potter + "Specials/HAHA/Haha.wav", 0.1f);
		VOManager vo = VOManager.Instance;
		vo.Load("Potter");
		Assert.Equal("Shoot", vo.GetPredicateClip("Potter", "Shoot", true).name);
		// Asking for the alternative gives the 0.3 s clip, not asking gives the 0.1 s normal, and
		// a name with no alternative falls back to normal.
		Assert.Equal((0.3f, 0.1f, "Rope"), (vo.GetVerbphraseClip("Potter", "Ride", true, true).length, vo.GetVerbphraseClip("Potter", "Ride", true, false).length, vo.GetVerbphraseClip("Potter", "Rope", true, true).name));
		Assert.Equal("End", vo.GetFinisherClip("Potter", "End", true).name);
		Assert.Equal((0.3f, 0.1f, "But"), (vo.GetConnectorClip("Potter", "And", true).length, vo.GetConnectorClip("Potter", "And", false).length, vo.GetConnectorClip("Potter", "But", true).name));
		// Unknown names give null; special names match regardless of case, and a missing category
		// gives null without an error.
		Assert.Null(vo.GetObjectClip("Potter", "Nope", true));
		Assert.Equal("Haha", vo.GetSpecialClip("Potter", "haha").name);
		Assert.Null(vo.GetSpecialClip("Potter", "FALL"));
		Assert.Empty(Errors);
		// Only an unknown character logs an error.
		Assert.Null(vo.GetSpecialClip("Nobody", "HAHA"));
		Assert.Equal(new[] { "GetSpecialClip - VO4Gentelmen doesn't contain: Nobody" }, Errors);

		// On mobile nothing is preloaded: the clip is read on the fly.
		vo.Reset();
		Application.platform = RuntimePlatform.Android;
		vo.Load("Potter");
		// After the Android Load nothing is held in ConjuctionsAlternative, yet the getter still
		// finds the 0.3 s clip.
		Assert.Empty(vo.VO4Gentelmen["Potter"].ConjuctionsAlternative);
		Assert.Equal(0.3f, vo.GetConnectorClip("Potter", "And", true).length);
		// With EnableVO off the getter returns null.
		Settings.EnableVO = false;
		Assert.Null(vo.GetConnectorClip("Potter", "And", true));
	}

	[Fact]
	public void TheTutorialFallsBackToMumblingAndResetForgetsEverything()
	{
		Wav("Assets/Resources/TUTORIAL/Step1.wav", 0.1f);
		Wav(Potter + "Specials/MUMBLE/Mumble.wav", 0.1f);
		VOManager vo = VOManager.Instance;
		vo.LoadTutorial();
		// A step with no tutorial clip falls back to the Mumble special.
		Assert.Equal(("Step1", "Mumble"), (vo.GetTutorialClip("Step1").name, vo.GetTutorialClip("Step2").name));
		// Reset empties both dictionaries, after which the tutorial getter returns null.
		vo.Reset();
		Assert.Empty(vo.VO4Gentelmen);
		Assert.Empty(vo.VOTutorial);
		Assert.Null(vo.GetTutorialClip("Step1"));
	}

	[Fact]
	public void WithTheWorkshopOnAVoicePackIsReadFromDisk()
	{
		GameState.Instance.SteamEnabled = GameState.Instance.SteamWorkshopEnabled = true;
		GentelmenListManager.AdditionalVOList.Add(new GentelmenListManager.AdditionalVO { _VO_ID = "Wizard", _Path = Path.Combine(Folder, "WizardPack") });
		Wav("WizardPack/Specials/HAHA/haha_01.wav", 0.1f);
		Wav("WizardPack/Atoms/Objects/Objects/gold.wav", 0.2f);
		GentelmenListManager.AdditionalVOList.Add(new GentelmenListManager.AdditionalVO { _VO_ID = "Potter", _Path = Path.Combine(Folder, "PotterPack") });
		Wav("PotterPack/Specials/HAHA/potter_haha.wav", 0.1f);
		Wav("Assets/Resources/VO/Marilyn/Specials/HAHA/Marilyn_Haha.wav", 0.1f);
		VOManager vo = VOManager.Instance;
		// The pack's haha_01.wav comes back named HAHA_01, while a character without a pack keeps
		// its asset clip name.
		Assert.Equal(("HAHA_01", "Marilyn_Haha"), (vo.GetSpecialClip("Wizard", "HAHA").name, vo.GetSpecialClip("Marilyn", "HAHA").name));
		vo.Load("Wizard");
		// The upper-case name GOLD finds the pack's 0.2 s gold.wav.
		Assert.Equal(0.2f, vo.GetObjectClip("Wizard", "GOLD", false).length);
		// A folder missing from the pack is logged with the path it tried.
		Assert.Contains("LoadClipsFromPath doesn't exist! " + Path.Combine(Folder, "WizardPack") + "/Specials/NAME", Errors);
	}

	public override void Dispose()
	{
		// The base runs first so the working directory leaves the folder before it is deleted.
		base.Dispose();
		Directory.Delete(Folder, true);
	}
}
