// Stand-in for the Unity engine (see stubs/Moteur.cs): time, input, logs and the application, only
// the members that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// Kept in double so that long runs don't drift; the host's frames move them on.
		internal static double temps, tempsFixe, tempsReel, debutNiveau, ecart;
		static float echelle = 1;

		public static float time => (float) temps;
		public static float fixedTime => (float) tempsFixe;
		/// <summary>
		/// Fixed at 0.02 and read-only here, while Unity's fixedDeltaTime can be set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime => (float) ecart;
		public static float realtimeSinceStartup => (float) tempsReel;
		public static float timeSinceLevelLoad => (float) (temps - debutNiveau);

		public static float timeScale
		{
			get => echelle;
			set => echelle = Math.Max(0, value);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float secondes;

		public WaitForSeconds(float seconds) { secondes = seconds; }
	}

	public enum KeyCode { P }

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> enfonces = new HashSet<string>();

		/// <summary>
		/// An axis that was never set gives 0 in this stub, while Unity throws for an axis that is
		/// not set up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButtonDown(string buttonName) => enfonces.Contains(buttonName);
		public static bool GetKeyDown(KeyCode key) => enfonces.Contains(key.ToString());
	}

	public static class Debug
	{
		public static void LogWarning(object message) { Moteur.Ecrire("attention : " + message); }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		public static void Quit()
		{
			if (!Moteur.aQuitte) Moteur.Ecrire("fin du jeu");
			Moteur.aQuitte = true;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException(string message) : base(message) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
