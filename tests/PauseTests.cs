/*
 * Checks the pause menu on the levels. Pause sets timeScale to 0 and hides the HUD, and Reprendre
 * sets it back to 1. Recommencer reloads the level with time running, and Menu and Quitter each
 * ask for confirmation first.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Jeu
{
	/// <summary>
	/// Right after Pause, only the general panel shows. The key-hint image changes during 4 s of
	/// pause, while the timer's fill is unchanged after resuming, within 0.01.
	/// </summary>
	[Fact]
	public void LaPauseArreteLeTempsCacheLeHudEtAlterneLesTouchesPuisReprendre()
	{
		Moteur.Demarrer("couloir");
		Moteur.Attendre(1);
		Moteur.Appuyer("Pause");
		Assert.NotNull(Ligne("partie_generale"));
		Assert.Null(Ligne("partie_menu"));
		Assert.Null(Ligne("partie_quitter"));
		Moteur.Attendre(0.1f);

		Assert.Equal(0, Time.timeScale);
		Assert.Null(Ligne("interface"));
		Assert.NotNull(Ligne("reprendre"));
		var touches = Ligne("touches");
		Moteur.Attendre(4);
		Assert.NotEqual(touches, Ligne("touches"));
		Assert.Matches("image (zqsd|fleches)", touches);
		var chrono = Objet("chrono").GetComponent<UnityEngine.UI.Image>().fillAmount;

		Cliquer("reprendre");
		Moteur.Attendre(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Ligne("pause"));
		Assert.NotNull(Ligne("interface"));
		Assert.Equal(chrono, Objet("chrono").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.01f);
	}

	/// <summary>
	/// In each level, an object taken before the pause is back 2.2 s after Recommencer, with
	/// timeScale at 1 again.
	/// </summary>
	[Theory]
	[InlineData("couloir", "cle1")]
	[InlineData("biblio", "livre1")]
	[InlineData("foret", "vie1")]
	public void ChaqueNiveauReprendEtRecommenceDepuisLaPause(string niveau, string objet)
	{
		Moteur.Demarrer(niveau);
		Toucher(objet);
		Assert.Null(Ligne(objet));
		Moteur.Appuyer("Pause");
		Assert.Equal(0, Time.timeScale);
		Cliquer("reprendre");
		Assert.Equal(1, Time.timeScale);

		Moteur.Appuyer("Pause");
		Cliquer("recommencer");
		Moteur.Attendre(2.2f);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Ligne(objet));
	}

	/// <summary>
	/// Cancelling brings back Reprendre. Confirming loads main_menu with timeScale back at 1.
	/// </summary>
	[Fact]
	public void MenuDemandeConfirmationEtRameneAuMenuPrincipalAvecLeTempsQuiCourt()
	{
		Moteur.Demarrer("couloir");
		Moteur.Appuyer("Pause");
		Cliquer("menu");
		Assert.NotNull(Ligne("confirmer_menu"));
		Assert.Null(Ligne("reprendre"));
		Cliquer("annuler_menu");
		Assert.NotNull(Ligne("reprendre"));

		Cliquer("menu");
		Cliquer("confirmer_menu");
		Moteur.Attendre(0.1f);
		Assert.Equal("main_menu", Moteur.sceneActive);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Cancel keeps the game running, and only the confirm button quits.
	/// </summary>
	[Fact]
	public void QuitterDemandeConfirmationEtFinitLeJeu()
	{
		Moteur.Demarrer("couloir");
		Moteur.Appuyer("Pause");
		Cliquer("quitter");
		Assert.NotNull(Ligne("confirmer_quitter"));
		Cliquer("annuler_quitter");
		Assert.NotNull(Ligne("reprendre"));
		Assert.False(Moteur.aQuitte);

		Cliquer("quitter");
		Cliquer("confirmer_quitter");
		Assert.True(Moteur.aQuitte);
	}
}
