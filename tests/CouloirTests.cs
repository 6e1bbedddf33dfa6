/*
 * Checks the corridor level: Wiro's moves, the fade and the camera scroll, keys, hearts and
 * enemies, the door, the timer and the P key. Most tests start couloir directly, and the win
 * starts from the main menu. Chargements counts the scene's loads in the output, so a count of 2
 * means the level restarted.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CouloirTests : Jeu
{
	static float X(string nom) => Objet(nom).transform.position.x;

	/// <summary>
	/// At full right axis, Wiro passes x 0.9 within 0.5 s. One second at full left takes it below 0
	/// and flips it. 0.1 s after the axis returns to 0, move is false.
	/// </summary>
	[Fact]
	public void LesAxesDeplacentWiroEtLeRetournent()
	{
		Moteur.Demarrer("couloir");
		Moteur.Axe("Horizontal", 1);
		Moteur.Attendre(0.5f);
		Assert.True(X("wiro") > 0.9f);
		Assert.Matches("sprite couleur\\(1 1 1 1\\) ; animation move=True", Ligne("wiro"));

		Moteur.Axe("Horizontal", -1);
		Moteur.Attendre(1);
		Assert.True(X("wiro") < 0);
		Assert.Contains("retourné ; animation move=True", Ligne("wiro"));
		Moteur.Axe("Horizontal", 0);
		Moteur.Attendre(0.1f);
		Assert.Contains("move=False", Ligne("wiro"));
	}

	/// <summary>
	/// Camera timeline: at 0 after 2 s while the fade clears, then 1.5 to 2.5 units at 3 s as it
	/// eases in. It then moves 7 to 8 more over the next 2 s, about 3.5 to 4 units a second. By 5.5
	/// s the second enemy shows, left of x 24.
	/// </summary>
	[Fact]
	public void LeFonduSEfaceLaCameraDemarreEnDouceurPuisDefileEtLesEnnemisApparaissentPresDElle()
	{
		Moteur.Demarrer("couloir");
		Moteur.Attendre(2);
		Assert.True(Objet("fondu").GetComponent<Image>().color.a <= 0);
		Assert.Equal(0, X("camera"));
		Assert.Contains("sprite caché", Ligne("ennemi2"));

		Moteur.Attendre(1);
		var douceur = X("camera");
		Assert.InRange(douceur, 1.5f, 2.5f);
		Moteur.Attendre(2);
		Assert.InRange(X("camera") - douceur, 7, 8);
		Moteur.Attendre(0.5f);
		Assert.Contains("sprite couleur", Ligne("ennemi2"));
		Assert.True(X("ennemi2") < 24);
		// Its speed, 2 by default, is per second, at any frame rate.
		var depart = X("ennemi2");
		Moteur.Attendre(1);
		// The 1.95 to 2.05 range allows 2.5% around the 2 units expected in one second.
		Assert.InRange(depart - X("ennemi2"), 1.95f, 2.05f);
	}

	/// <summary>
	/// Each Demarrer starts afresh. The malus key taken with no keys leaves x0. After two keys, it
	/// takes the count from x2 to x1 and is removed.
	/// </summary>
	[Fact]
	public void LesClesSeComptentEtLaCleMalusEnRetireUneSansDescendreSousZero()
	{
		Moteur.Demarrer("couloir");
		Toucher("cle_malus");
		Assert.Contains("\"x0\"", Ligne("cles"));

		Moteur.Demarrer("couloir");
		Toucher("cle1");
		Assert.Contains("\"x1\"", Ligne("cles"));
		Toucher("cle2");
		Assert.Contains("\"x2\"", Ligne("cles"));
		Assert.Null(Ligne("cle1"));
		Toucher("cle_malus");
		Assert.Contains("\"x1\"", Ligne("cles"));
		Assert.Null(Ligne("cle_malus"));
	}

	/// <summary>
	/// The first hit removes coeur3. Separer ends the contact so that the next Toucher is a new
	/// one. A hit right after leaves coeur2 and tints Wiro. After 2 s a hit removes coeur2, and 2.1
	/// s later coeur1 shows at zero alpha. The last hit plays the restart sound, and the level has
	/// been loaded twice 2.2 s later.
	/// </summary>
	[Fact]
	public void UnEnnemiCouteUnCoeurPuisInvulnerableEtSansCoeurLeNiveauRecommence()
	{
		Moteur.Demarrer("couloir");
		Toucher("ennemi1");
		Assert.Contains("son : son_ennemi (ennemi1)", Sortie);
		Assert.Contains("son : son_perdre_vie (wiro)", Sortie);
		Assert.Null(Ligne("coeur3"));

		Separer("ennemi1");
		Toucher("ennemi1");
		Assert.NotNull(Ligne("coeur2"));
		Assert.Contains("teinte", Ligne("wiro"));

		Moteur.Attendre(2);
		Separer("ennemi1");
		Toucher("ennemi1");
		Assert.Null(Ligne("coeur2"));
		Moteur.Attendre(2.1f);
		Assert.Contains("couleur(1 1 1 0)", Ligne("coeur1"));

		Separer("ennemi1");
		Toucher("ennemi1");
		Assert.Contains("son : son_recommencer (wiro)", Sortie);
		Moteur.Attendre(1);
		Assert.Contains("volume", Ligne("camera"));
		Moteur.Attendre(1.2f);
		Assert.Equal(2, Chargements("couloir"));
	}

	/// <summary>
	/// The enemy touched at 6 s hides its sprite at once, and its object is gone 0.6 s later.
	/// </summary>
	[Fact]
	public void LEnnemiDetruitAuContactDisparaitApresSonSon()
	{
		Moteur.Demarrer("couloir");
		Moteur.Attendre(6);
		Toucher("ennemi2");
		Assert.Contains("sprite caché", Ligne("ennemi2"));
		Moteur.Attendre(0.6f);
		Assert.Null(Ligne("ennemi2"));
	}

	/// <summary>
	/// One key leaves the door shut, and the second opens it and brings back coeur3 lost to the
	/// enemy. From about 5 s later the camera moves 5.9 to 6.1 units a second. The level still
	/// counts one load after 11 s, so it has not restarted.
	/// </summary>
	[Fact]
	public void LaPorteSOuvreAvecDeuxClesRendLesViesEtAccelereLaCamera()
	{
		Moteur.Demarrer("couloir");
		Toucher("ennemi1");
		Toucher("cle1");
		Toucher("porte");
		Assert.DoesNotContain("ouvert", Ligne("porte"));
		Toucher("cle2");
		Moteur.Attendre(0.05f);

		Assert.Contains("ouvert=True", Ligne("porte"));
		Assert.Contains("son : son_porte (porte)", Sortie);
		Assert.Null(Ligne("cle_porte"));
		Assert.NotNull(Ligne("coeur3"));
		Moteur.Attendre(5);
		var x = X("camera");
		Moteur.Attendre(1);
		Assert.InRange(X("camera") - x, 5.9f, 6.1f);
		Moteur.Attendre(5);
		Assert.Equal(1, Chargements("couloir"));
	}

	/// <summary>
	/// Left alone, the camera reaches the closed door between 9 and 9.5 s, and the reload shows 2.2
	/// s after that.
	/// </summary>
	[Fact]
	public void LaCameraQuiAtteintLaPorteFermeeRecommenceLeNiveau()
	{
		Moteur.Demarrer("couloir");
		Moteur.Attendre(9);
		Assert.DoesNotContain("son_recommencer", Sortie);
		Moteur.Attendre(0.5f);
		Assert.Contains("son : son_recommencer (wiro)", Sortie);
		Moteur.Attendre(2.2f);
		Assert.Equal(2, Chargements("couloir"));
	}

	/// <summary>
	/// With five keys, the timer is not full at 31.9 s and is full at 32.2 s. The loading scene
	/// shows by 34.2 s and transition_01 by 34.5 s.
	/// </summary>
	[Fact]
	public void ChronoPleinAvecCinqClesOuvreTransition01ParLeChargement()
	{
		DepuisLeMenu("couloir");
		foreach (var nom in new[] { "cle1", "cle2", "porte", "cle3", "cle4", "cle5" }) Toucher(nom);
		Moteur.Attendre(31.9f);
		Assert.True(Objet("chrono").GetComponent<Image>().fillAmount < 1);
		Moteur.Attendre(0.3f);
		Assert.Equal(1, Objet("chrono").GetComponent<Image>().fillAmount);

		Moteur.Attendre(2);
		Assert.Equal("chargement", Moteur.sceneActive);
		Moteur.Attendre(0.3f);
		Assert.Equal("transition_01", Moteur.sceneActive);
	}

	/// <summary>
	/// With two keys only, the same timer restarts the level by 34.5 s, so cle1 is back.
	/// </summary>
	[Fact]
	public void ChronoPleinSansLesCinqClesRecommenceLeNiveau()
	{
		Moteur.Demarrer("couloir");
		foreach (var nom in new[] { "cle1", "cle2", "porte" }) Toucher(nom);
		Moteur.Attendre(34.5f);

		Assert.Equal("couloir", Moteur.sceneActive);
		Assert.Contains("son : son_recommencer (wiro)", Sortie);
		Assert.NotNull(Ligne("cle1"));
	}

	/// <summary>
	/// Started without the menu, the level has no game_data, yet P still reaches transition_01
	/// within 2.2 s.
	/// </summary>
	[Fact]
	public void LaToucheP_PasseATransition01()
	{
		Moteur.Demarrer("couloir");
		Moteur.Appuyer("P");
		Moteur.Attendre(2.2f);

		Assert.Contains("game_data non trouvé", Sortie);
		Assert.Contains("scène : transition_01", Sortie);
	}
}
