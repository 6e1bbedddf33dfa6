/*
 * Checks the forest platformer level. Jumps are judged by the Rigidbody2D's vertical speed, and
 * falls, lives, malus and enemies change the hearts. The tests also cover the mushroom bounce and
 * the warp, which moves Wiro and the camera, and ten coins end the game through the epilogue back
 * to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ForetTests : Jeu
{
	/// <summary>
	/// The tests read it right after Appuyer, so a jump shows as a speed above 4 with no wait.
	/// </summary>
	static float VitesseY => Objet("wiro").GetComponent<Rigidbody2D>().velocity.y;

	/// <summary>
	/// A jump needs contact with sol1. After Separer and a second's fall, a press leaves the speed
	/// negative, and a fresh touch allows a jump again. A touch after two seconds of falling allows
	/// none.
	/// </summary>
	[Fact]
	public void WiroCourtEtSauteDepuisUnePlateformeToucheeParLeDessus()
	{
		Moteur.Demarrer("foret");
		Moteur.Axe("Horizontal", -1);
		Moteur.Attendre(0.2f);
		Assert.Contains("retourné ; animation marche=True saut=False", Ligne("wiro"));
		Moteur.Axe("Horizontal", 0);

		Moteur.Appuyer("Jump");
		Assert.True(VitesseY > 4);
		Assert.Contains("saut=True", Ligne("wiro"));
		Separer("sol1");
		Moteur.Attendre(1);
		Moteur.Appuyer("Jump");
		Assert.True(VitesseY < 0);

		Toucher("sol1");
		Moteur.Appuyer("Jump");
		Assert.True(VitesseY > 4);

		Separer("sol1");
		Moteur.Attendre(2);
		Toucher("sol1");
		Moteur.Appuyer("Jump");
		Assert.True(VitesseY <= 0);
	}

	/// <summary>
	/// Off sol1, by 1.6 s Wiro has lost coeur4 and is back at y 2 to 3. Five seconds more bring the
	/// restart sound and silence the forest music, and a second load follows 2.2 s later.
	/// </summary>
	[Fact]
	public void UneChuteCouteUnCoeurEtRameneAuDessusDeLaPlateformeLaDerniereRecommence()
	{
		Moteur.Demarrer("foret");
		Separer("sol1");
		Moteur.Attendre(1.6f);
		Assert.Contains("son : son_tomber (wiro)", Sortie);
		Assert.Null(Ligne("coeur4"));
		Assert.InRange(Position("wiro").y, 2, 3);

		Moteur.Attendre(5);
		Assert.Contains("son : son_recommencer (wiro)", Sortie);
		Assert.DoesNotContain("musique_foret", Ligne("camera"));
		Moteur.Attendre(2.2f);
		Assert.Equal(2, Chargements("foret"));
	}

	/// <summary>
	/// Two lives show coeur5 and the counter x6. The malus empties the counter text. After the
	/// enemy hit, coeur5 is hidden at 1 s, coeur4 is shown at 2 s and hidden again at 3.2 s.
	/// </summary>
	[Fact]
	public void LesViesBonusMalusEtEnnemiFontVarierLesCoeurs()
	{
		Moteur.Demarrer("foret");
		Toucher("vie1");
		Assert.NotNull(Ligne("coeur5"));
		Toucher("vie2");
		Assert.Contains("\"x6\"", Ligne("compteur"));
		Assert.Null(Ligne("coeur2"));
		Assert.Contains("son : son_vie (wiro)", Sortie);

		Toucher("malus1");
		Assert.Contains("\"\"", Ligne("compteur"));
		Assert.NotNull(Ligne("coeur5"));
		Toucher("ennemi");
		Assert.NotNull(Ligne("coeur5"));
		Moteur.Attendre(1);
		Assert.Null(Ligne("coeur5"));
		Moteur.Attendre(1);
		Assert.NotNull(Ligne("coeur4"));
		Moteur.Attendre(1.2f);
		Assert.Null(Ligne("coeur4"));
	}

	/// <summary>
	/// A touch after a 0.2 s fall keeps the speed negative with no sound. After 0.7 s of falling,
	/// the mushroom sends Wiro up faster than 10 and plays its bounce.
	/// </summary>
	[Fact]
	public void LeChampiFaitRebondirSeulementUneChuteRapide()
	{
		Moteur.Demarrer("foret");
		Separer("sol1");
		Moteur.Attendre(0.2f);
		Toucher("champi");
		Assert.True(VitesseY < 0);
		Assert.DoesNotContain("son_rebond", Sortie);

		Separer("champi");
		Moteur.Attendre(0.5f);
		Toucher("champi");
		Assert.True(VitesseY > 10);
		Assert.Contains("son : son_rebond (champi)", Sortie);
		Assert.Contains("animation wiro=déclenché", Ligne("champi"));
	}

	/// <summary>
	/// The icon goes once down is pressed. The screen is white by 2.15 s. Wiro and the camera are
	/// at x 120, with minX set to 100, by 2.35 s. The screen is clear at 3.35 s, and the icon is
	/// back at (120, 2, 0) at 4.35 s.
	/// </summary>
	[Fact]
	public void LeWarpBlanchitLEcranEtTransporteWiroEtLaCameraPuisAttendUneSeconde()
	{
		Moteur.Demarrer("foret");
		Toucher("warp");
		Assert.NotNull(Ligne("icone_warp"));
		Moteur.Axe("Vertical", -1);
		Moteur.Attendre(0.05f);
		Assert.Null(Ligne("icone_warp"));
		Assert.Contains("warp=déclenché", Ligne("warp"));
		Moteur.Axe("Vertical", 0);

		Moteur.Attendre(2.1f);
		Assert.Contains("couleur(1 1 1 1)", Ligne("ecran_warp"));
		Moteur.Attendre(0.2f);
		Assert.Equal(120, Position("wiro").x);
		Assert.Equal(120, Position("camera").x, 0.5f);
		Assert.Equal(100, Objet("camera").GetComponent<foret_camera>().minX);
		Moteur.Attendre(1);
		Assert.Equal(0, Objet("ecran_warp").GetComponent<Image>().color.a);
		Assert.Null(Ligne("icone_warp"));
		Moteur.Attendre(1);
		Assert.NotNull(Ligne("icone_warp"));
		Assert.Equal(new Vector3(120, 2, 0), Position("icone_warp"));
	}

	/// <summary>
	/// From the menu, ten coins lead to the epilogue by 2.4 s, and back to the main menu 4.5 s
	/// later.
	/// </summary>
	[Fact]
	public void LesDixPiecesMenentALEpilogueQuiRameneAuMenu()
	{
		DepuisLeMenu("foret");
		for (var i = 1; i <= 10; i++) Toucher("piece" + i);
		Assert.Null(Ligne("piece10"));
		Assert.Contains("image couleur(1 1 1 1)", Ligne("piece_hud10"));
		Assert.Contains("son : son_piece_vaisseau (wiro)", Sortie);

		Moteur.Attendre(2.4f);
		Assert.Equal("epilogue", Moteur.sceneActive);
		Moteur.Attendre(4.5f);
		Assert.Equal("main_menu", Moteur.sceneActive);
	}
}
