/*
 * Checks the main menu and the scenes it opens. The language buttons set game_data's two flags,
 * Jouer and Chanter start timed scene changes, and the video scenes pick a clip by language. The
 * loading scene then passes on to the next one, and the same game_data is found again after the
 * loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Jeu
{
	/// <summary>
	/// The colour (1 0.8 0 1) marks the chosen button. occitan sets both flags, francais neither,
	/// and occitan_fr only getLang. Once a language is chosen, Jouer turns opaque black.
	/// </summary>
	[Fact]
	public void LeChoixDeLangueMetEnValeurLeBoutonEtReglePartitionEtSousTitres()
	{
		Moteur.Demarrer("main_menu");
		var donnees = Object.FindObjectOfType<game_data>();

		Cliquer("occitan");
		Assert.Contains("couleur(1 0.8 0 1)", Ligne("occitan"));
		Assert.True(donnees.getLang() && donnees.getSt());
		Assert.Contains("couleur(0 0 0 1)", Ligne("jouer"));

		Cliquer("francais");
		Assert.Contains("couleur(1 0.8 0 1)", Ligne("francais"));
		Assert.Contains("couleur(0 0 0 1)", Ligne("occitan"));
		Assert.False(donnees.getLang() || donnees.getSt());

		Cliquer("occitan_fr");
		Assert.True(donnees.getLang() && !donnees.getSt());
	}

	/// <summary>
	/// Without a language, Jouer stays fully transparent, and a click on it changes no scene.
	/// </summary>
	[Fact]
	public void AvantLeChoixJouerResteInvisibleEtSansEffet()
	{
		Moteur.Demarrer("main_menu");
		Cliquer("jouer");
		Moteur.Attendre(3);

		Assert.Equal("main_menu", Moteur.sceneActive);
		Assert.Contains("couleur(0 0 0 0)", Ligne("jouer"));
	}

	/// <summary>
	/// The fade is opaque at 2 s while the menu is still the scene, and generique_intro follows by
	/// 2.2 s.
	/// </summary>
	[Fact]
	public void JouerFaitLeFonduPuisOuvreLeGeneriqueVers2Secondes()
	{
		Moteur.Demarrer("main_menu");
		Cliquer("francais");
		Moteur.Attendre(1);
		Cliquer("jouer");
		Moteur.Attendre(2);

		Assert.Equal("main_menu", Moteur.sceneActive);
		Assert.True(Objet("fondu").GetComponent<UnityEngine.UI.Image>().color.a >= 1);
		Moteur.Attendre(0.2f);
		Assert.Equal("generique_intro", Moteur.sceneActive);
	}

	[Fact]
	public void ChanterOuvreLeKaraoke()
	{
		Moteur.Demarrer("main_menu");
		Cliquer("chanter");
		Moteur.Attendre(2.2f);

		Assert.Equal("karaoke", Moteur.sceneActive);
	}

	/// <summary>
	/// In the menu, Pause quits at once, with no wait.
	/// </summary>
	[Fact]
	public void PauseQuitteLeJeuDepuisLeMenu()
	{
		Moteur.Demarrer("main_menu");
		Moteur.Appuyer("Pause");

		Assert.True(Moteur.aQuitte);
	}

	/// <summary>
	/// A space is appended to the screen line, and the first case's video ends in a space, so
	/// karaoke_occitan cannot match karaoke_occitan_fr. Only French sets volume 0.8.
	/// </summary>
	[Theory]
	[InlineData("occitan", "karaoke_occitan ", null)]
	[InlineData("occitan_fr", "karaoke_occitan_fr", null)]
	[InlineData("francais", "karaoke_fr", "volume 0.8")]
	public void LaVideoSuitLaLangueEtMeneALaSceneSuivanteParLeChargement(string langue, string video, string volume)
	{
		Moteur.Demarrer("main_menu");
		var donnees = Object.FindObjectOfType<game_data>();
		Cliquer(langue);
		Cliquer("chanter");
		Moteur.Attendre(2.3f);

		var ecran = Ligne("video") + " ";
		Assert.Contains("vidéo " + video, ecran);
		if (volume == null) Assert.DoesNotContain("volume", ecran);
		else Assert.Contains(volume, ecran);

		Moteur.Attendre(4);
		Assert.Equal("chargement", Moteur.sceneActive);
		Moteur.Attendre(0.5f);
		Assert.Equal("main_menu", Moteur.sceneActive);
		Assert.Same(donnees, Object.FindObjectOfType<game_data>());
	}

	/// <summary>
	/// The loading scene plays anim1 or anim4 and is still there at 0.17 s, and karaoke has opened
	/// by 0.27 s.
	/// </summary>
	[Fact]
	public void LeChargementMontreUneDeSesAnimationsAuMoins0_2Seconde()
	{
		Moteur.Demarrer("main_menu");
		Object.FindObjectOfType<game_data>().chargerNiveau("karaoke");
		Moteur.Attendre(0.02f);

		Assert.Equal("chargement", Moteur.sceneActive);
		Assert.Matches("animation anim(1|4)=déclenché$", Ligne("animation").TrimEnd());
		Moteur.Attendre(0.15f);
		Assert.Equal("chargement", Moteur.sceneActive);
		Moteur.Attendre(0.1f);
		Assert.Equal("karaoke", Moteur.sceneActive);
	}

	/// <summary>
	/// Without game_data, the epilogue reports it, plays the French clip and reaches the menu by
	/// 4.15 s.
	/// </summary>
	[Fact]
	public void SansGameDataLaVideoParDefautJoueAvantLaSceneSuivante()
	{
		Moteur.Demarrer("epilogue");
		Moteur.Attendre(0.05f);

		Assert.Contains("game_data non trouvé", Sortie);
		Assert.Contains("vidéo : epilogue_fr (video)", Sortie);
		Assert.Equal("epilogue", Moteur.sceneActive);
		Moteur.Attendre(4.1f);
		Assert.Equal("main_menu", Moteur.sceneActive);
	}
}
