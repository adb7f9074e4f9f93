using UnityEngine;
using System.Collections;

	/// <summary>
	/// Compte à rebours de l'aire de jeu.
	/// </summary>
	// Permet même lorsque le bouton de compilation de Unity est relâché de mettre à jour le timer	
	[ExecuteInEditMode]
	[AddComponentMenu("Scripts/Time/Timer")]
	public class Timer : MonoBehaviour 
	{
		/// <summary>
		/// Raised once when the countdown reaches zero, before any level load.
		/// </summary>
		public delegate void TimeOutAction();
        public static event TimeOutAction OnTimeOut;
		
		/// Les secondes initiales du compte à rebours.
		public float seconds = 6.0f;

		// Le message à afficher lorsque le temps sera écoulé ( Si ce champ est vide alors rien ne sera affiché )

		/// <summary>
		/// The end message.
		/// </summary>
		public string endMessage = "Go";
		/// <summary>
		/// Position à l'écran du label permettant d'afficher le temps restant
		/// </summary>
		public Rect position = new Rect(640, 60, 0, 0 );
		/// <summary>
		/// The normal color.
		/// </summary>
		public Color normalColor = Color.white;
		/// <summary>
		/// The panic color.
		/// </summary>
		public Color panicColor = Color.red;
		/// <summary>
		/// The ending color.
		/// </summary>
		public Color endingColor = Color.green;
		/// <summary>
		/// Animation curve used by the PanicTimer Coroutine.
		/// </summary>
		public AnimationCurve panicCurve;
		/// <summary>
		/// The default size of the font.
		/// </summary>
		public int defaultFontSize = 150;
		/// <summary>
		/// Permet d'activer l'animation panique du compte à rebours
		/// </summary>
		public bool panicEffet = true;
		/// <summary>
		/// Temps à partir dequel le compte à rebours passe en mode panique (temps en secondes)
		/// </summary>
		public int panicTime = 5;
		/// <summary>
		/// Level à charger dès que le compte à rebours atteindra 0 (Si la variable est vide alors aucun niveau est appelé)
		/// </summary>
		public string loadLevel = "Niveau 1";

        private ScoreDisplay score_script;
        private SoundControl soundC_script;

		/// <summary>
		/// Style appliqué au timer pour l'affichage à l'écran
		/// </summary>
		public GUIStyle timerStyle;
		private bool finished;
		private bool isEndMessage;

		IEnumerator Start()
		{
			// An empty end message means nothing is drawn once time runs out.
			isEndMessage = endMessage.Length > 0;
			timerStyle.fontSize = defaultFontSize;
			yield return StartCoroutine( CountDown() );

            // Listeners run before the level load so their saved values are written first.
            if (OnTimeOut!=null) OnTimeOut();

			// An empty level name leaves the scene as it is.
			if ( loadLevel.Length > 0 )
			    Application.LoadLevel ( loadLevel );
		}
		
		void OnGUI()
		{
			GUIAspectRatio.SetAspectRatio();
			// The floored count is shown while time remains; after zero the end message replaces
			// it.
			if ( seconds >= 0 )
				GUI.Label( position, Mathf.FloorToInt(seconds).ToString() , timerStyle);
			else if ( isEndMessage )
				GUI.Label( position, endMessage, timerStyle );
		}
		
		IEnumerator CountDown()
		{
			// Initialize timer logic
			timerStyle.normal.textColor = normalColor;
			// The countdown drops by frame time until the panic threshold, then continues to zero
			// in a second loop.
			finished = false;
			// We reduce the time in the frame remaining 
			while ( seconds > panicTime )
			{
				yield return null;
				seconds -= Time.deltaTime;
			}

			// We change the color display to red
			timerStyle.normal.textColor = panicColor;
			// Started by name so it can be stopped by name below.
			if ( panicEffet )
				StartCoroutine( "PanicTimer" );
			
			// We reduce the time
			while ( seconds > 0f )
			{
				yield return null;
				// reduce the timer
				seconds -= Time.deltaTime;
			}
			
			if ( panicEffet )
				StopCoroutine( "PanicTimer" );
			// Resets the font size the panic effect changed.
			timerStyle.normal.textColor = endingColor;
			timerStyle.fontSize = defaultFontSize;
			finished = true;
		}
		
		/// <summary>
		/// Timer celebre en mode panique (taille du timer varie)
		/// </summary>
		
		IEnumerator PanicTimer()
		{
			while ( true )
			{
				Debug.Log("PanicTimer");
				// Evaluates the curve on the fraction of the current second already gone, e.g.
				// 3.25 left gives 0.75, so the size pulses once per second.
				timerStyle.fontSize = Mathf.FloorToInt( defaultFontSize * panicCurve.Evaluate(1 - seconds % 1) );
				yield return null;
			}
		}

		/// <summary>
		/// Ajoute du temps au timer
		/// </summary>
		/// <param name="time">Le temps à ajouter</param>
		public void ChangeTime(float time){
			// A negative value removes time, as the wrong-sort penalty does.
			seconds += time;
		}

		/// Control Get/Set
		public bool Finished 
		{
			get { return finished; }
			set { finished = value; }
		}
		public float Seconds
		{
			get { return seconds; }
			set { seconds = value; }
		}
	}
