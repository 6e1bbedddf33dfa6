/*
 * Drives the library level through the host. Axes and timed waits move Wiro and the camera, and
 * touches between Wiro and books or children fill the gauge and start the ending scenes. Every
 * check reads the screen lines, the printed output or positions. Each test starts its scene anew,
 * and the Jeu base captures the console and fails the test on any printed error.
 */
using UnityEngine;
using Xunit;

public class BiblioTests : Jeu
{
	/// <summary>
	/// Touches books premier to dernier inclusive, so Livres(2, 5) collects four books; when
	/// premier is greater than dernier it touches nothing.
	/// </summary>
	static void Livres(int premier, int dernier)
	{
		for (var i = premier; i <= dernier; i++) Toucher("livre" + i);
	}

	/// <summary>
	/// After one second walking right and down, the camera has moved right but stays behind Wiro.
	/// Three more seconds walking left and up bring it back to exactly x 0.
	/// </summary>
	[Fact]
	public void LesAxesAnimentWiroEtLaCameraLeSuitDansSesBornes()
	{
		Moteur.Demarrer("biblio");
		Moteur.Axe("Horizontal", 1);
		Moteur.Axe("Vertical", -1);
		Moteur.Attendre(1);
		Assert.Matches("animation marche_cote=True marche_dos=False marche_face=True", Ligne("wiro"));
		Assert.DoesNotContain("retourné", Ligne("wiro"));
		Assert.InRange(Position("camera").x, 0.1f, Position("wiro").x);

		Moteur.Axe("Horizontal", -1);
		Moteur.Axe("Vertical", 1);
		Moteur.Attendre(3);
		Assert.Matches("retourné ; animation marche_cote=True marche_dos=True marche_face=False", Ligne("wiro"));
		Assert.Equal(0, Position("camera").x);
	}

	/// <summary>
	/// Five books show jauge5. At 0.2 s the colour is no longer plain white, and by 0.6 s a sixth
	/// collect sound has played. A sixth book leaves the image at jauge5.
	/// </summary>
	[Fact]
	public void LesLivresRemplissentLaJaugeQuiClignotePleine()
	{
		Moteur.Demarrer("biblio");
		Toucher("livre1");
		Assert.Null(Ligne("livre1"));
		Assert.Contains("son : son_livre (wiro)", Sortie);
		Assert.Contains("son : son_collecte1 (wiro)", Sortie);
		Assert.Contains("image jauge1 couleur(1 1 1 1)", Ligne("jauge"));

		Livres(2, 5);
		Assert.Contains("image jauge5", Ligne("jauge"));
		Assert.Contains("son : son_collecte5", Sortie);
		Moteur.Attendre(0.2f);
		Assert.DoesNotContain("couleur(1 1 1 1)", Ligne("jauge"));
		Moteur.Attendre(0.4f);
		Assert.Contains("son : son_collecte6", Sortie);

		Toucher("livre6");
		Assert.Contains("image jauge5", Ligne("jauge"));
	}

	/// <summary>
	/// With two books only, the first child's emote shows dimmed, and a second touch makes no
	/// contact. After 0.3 s the emote sits one unit above the child. By 1.1 s the child stands at
	/// enfant1_fuite2 and the emote is gone. The second child shows only the background emote.
	/// </summary>
	[Fact]
	public void AvantLaJaugePleineLEnfantFuitVersLePointSuivantAvecSonEmote()
	{
		Moteur.Demarrer("biblio");
		Livres(1, 2);
		Toucher("enfant1");
		Assert.Contains("son : son_peur (enfant1)", Sortie);
		Assert.Contains("couleur(0.4 0.4 0.4 1)", Ligne("enfant1_peur"));
		Toucher("enfant1");
		Assert.Contains("pas de contact entre wiro et enfant1", Sortie);
		Moteur.Attendre(0.3f);
		Assert.Equal(Position("enfant1").x, Position("enfant1_peur").x, 0.01f);
		Assert.Equal(Position("enfant1").y + 1, Position("enfant1_peur").y, 0.01f);

		Moteur.Attendre(0.8f);
		Assert.Equal(Position("enfant1_fuite2").x, Position("enfant1").x, 0.1f);
		Assert.Null(Ligne("enfant1_peur"));

		Toucher("enfant2");
		Assert.NotNull(Ligne("enfant2_peur_bg"));
		Assert.Null(Ligne("enfant2_peur"));
	}

	/// <summary>
	/// Timeline after the full gauge and the touch: bubble and Wiro's dialogue by 2.1 s, relief by
	/// 4.1 s, loading by 7.3 s, transition_02 by 7.6 s.
	/// </summary>
	[Fact]
	public void JaugePleineLeDialogueMeneATransition02ParLeChargement()
	{
		DepuisLeMenu("biblio");
		Livres(1, 5);
		Toucher("enfant1");
		Assert.Contains("couleur(1 1 1 1)", Ligne("enfant1_peur"));
		Assert.Contains("dialogue=True", Ligne("enfant1"));

		Moteur.Attendre(2.1f);
		Assert.NotNull(Ligne("bulle"));
		Assert.Contains("son : dialogue_wiro (wiro)", Sortie);
		Assert.Null(Ligne("enfant1_peur"));
		Moteur.Attendre(2);
		Assert.Null(Ligne("bulle"));
		Assert.NotNull(Ligne("enfant1_soulage"));
		Assert.Contains("son : son_rassure (enfant1)", Sortie);

		Moteur.Attendre(3.2f);
		Assert.Equal("chargement", Moteur.sceneActive);
		Moteur.Attendre(0.3f);
		Assert.Equal("transition_02", Moteur.sceneActive);
	}

	/// <summary>
	/// After Pause, neither ghost moves during the next second.
	/// </summary>
	[Fact]
	public void LesFantomesErrentEtLePremierSArreteEnPause()
	{
		Moteur.Demarrer("biblio");
		var fantome2 = Position("fantome2");
		Moteur.Attendre(3);
		Assert.NotEqual(fantome2, Position("fantome2"));
		Assert.NotEqual(new Vector3(40, 0, 0), Position("fantome1"));

		Moteur.Appuyer("Pause");
		var fantome1 = Position("fantome1");
		fantome2 = Position("fantome2");
		Moteur.Attendre(1);
		Assert.Equal(fantome1, Position("fantome1"));
		Assert.Equal(fantome2, Position("fantome2"));
	}
}
