/*
 * Runs one round of a four-lane tapping game. Start resets the static counters, works out the
 * spawn interval, miss cap and lead-in from the chosen difficulty and song, and starts the track.
 * Update then advances a round clock each frame and spawns notes on that interval until the track
 * is 8 seconds from its end or the miss counter reaches its cap. Reaching the end goes through
 * Function_WinScreen, which invokes Function_Win a second later; that plays the result sound,
 * reveals the totals and stars on staggered timers, and writes score and stars to an XML file.
 * Function_Pause toggles Time.timeScale, which also freezes the round clock and pending Invokes.
 * Start has to run before Update, since it fills the lane roots, the track and the tempo values
 * Update reads.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class MainCode_Gameplay : MonoBehaviour 
{

	/// <summary>
	/// Prefab copied for each note; Function_BornNote reads a MainCode_Note and a SpriteRenderer
	/// from every copy, so both must be on it.
	/// </summary>
	public GameObject _PRE_NOTE;

	//Rootpoisiton.
	private Transform[] _rootTransform = new Transform[4];

	//Sprite note.
	public Sprite[] _noteSprite = new Sprite[4];

    /// <summary>
    /// Position of this song's element among the children of the XML root that Function_SaveStar
    /// writes to.
    /// </summary>
    public static int _idSong;

	//time
	static public float _setTimeTempo = 2f;

	/// <summary>
	/// Countdown to the next spawn roll: it starts at _tempoRound, drops by frame time in
	/// Function_AllowBornNote and is refilled to _tempoRound once it reaches zero.
	/// </summary>
	[SerializeField]
	private float _timeTempo;
	/// <summary>
	/// Unity does not serialize static fields, so this value is set by the initializer or by code,
	/// not the Inspector.
	/// </summary>
	[SerializeField]
	static public float _setTimeDelay = 3f; //3s

	/// <summary>
	/// Round clock in seconds, grown by Time.deltaTime in Update; it drives the countdown text, the
	/// time slider and both end checks.
	/// </summary>
	[SerializeField]
	private float _timeDelay;
	// This round's spawn interval and start delay, worked out in Start. The static values keep the
	// song card's settings, so a replay starts from the same ones.
	private float _tempoRound;
	private float _delayRound;
	/// <summary>
	/// Spawn gate: Function_BornNote acts only while it is true and clears it after every roll,
	/// spawned or not; Function_AllowBornNote sets it again when _timeTempo runs out.
	/// </summary>
	[SerializeField]
	private bool _boolAllowBornNote;

	//Num of note.
	[SerializeField]
	static public int _maxBornNote 	= 30;
	/// <summary>
	/// Start replaces this default using _maxBornNote and the difficulty, and the round is lost
	/// once _numMissNote reaches it.
	/// </summary>
	[SerializeField]
	private int _maxMissNote 		= 20;
	/// <summary>
	/// Static, so it outlives a scene reload; Start zeroes it. Update compares it with
	/// _maxMissNote, and Function_Win grades stars from it.
	/// </summary>
	static public int _numMissNote;

	/// <summary>
	/// Update does nothing while this is at or above _maxBornNote; Start zeroes it.
	/// </summary>
	public int _numBornNote;

	//Song.
	static public string _nameSong;

	//Hero.
	private int _heroDifficult = 4;

	//Speed move.
	private float _speedNote;

	//Songs.
	private AudioClip _track;

	//Screen.
	public GameObject _screenGAMEOVER;

	//Slider.
	public Slider _sliderTime;
	/// <summary>
	/// Filled to _maxMissNote in Start, so it starts full.
	/// </summary>
	public Slider _sliderDead;

	//score.
	static public  int _Score;

	static public int _ScorePerfect = 1000;
	static public int _ScoreGreat = 600;
	static public int _ScoreGood = 400;
	static public int _ScoreBad = 100;

	/// <summary>
	/// Judgement tallies, reset in Start and shown one by one by the Text_ methods.
	/// </summary>
	static public int _numPerfect;
	static public int _numGreat;
	static public int _numGood;
	static public int _numMiss;
	static public int _numBad;

	//combo//
	static public int _numCombo;
	/// <summary>
	/// Best combo shown on the results screen; reset to 0 in Start.
	/// </summary>
	static public int _maxNumCombo;

	/// <summary>
	/// Set true when the round ends either way; Start clears it. Public and static, so it can be
	/// read without a reference to this component.
	/// </summary>
	static public bool _showScreen = false;
	/// <summary>
	/// Guards Function_WinScreen: the end-of-song check in Update stays true on every later frame,
	/// so this keeps the win sequence to one start.
	/// </summary>
	private bool _showWin 	 = true;
	/// <summary>
	/// One-shot guard shared by the lose branch and Function_Win: whichever runs first stops the
	/// music and plays its sound, and the other then skips the sound (and, for a win, the ad).
	/// </summary>
	private bool _playSound;

	//Score//
	public GameObject _texttttScore;

	/*------------------------------------------*/
	GameObject _note;
	/// <summary>
	/// Last roll from Function_BornNote; each difficulty branch spawns a note only when the roll is
	/// at or below its threshold.
	/// </summary>
	private int _randBornNote;
	//-----Buttons-----//
	public GameObject _buttonTouch1;
	public GameObject _buttonTouch2;
	public GameObject _buttonTouch3;
	public GameObject _buttonTouch4;
	//*--------------*//

	//Star//
	public GameObject _screenComplete;
	
	/// <summary>
	/// Star grade from 1 to 3, set in Function_Win and written to the XML by Function_SaveStar.
	/// </summary>
	int _Star;

	public GameObject _star1;
	public GameObject _star2;
	public GameObject _star3;

	//--Text--//
	public GameObject _textPerfect;
	public GameObject _textGreat;
	public GameObject _textGood;
	public GameObject _textBad;
	public GameObject _textMiss;
	public GameObject _textWinScore;
	public GameObject _textWinCombo;

	//Pause//
	public GameObject _screenPause;

	//======Male=======//
	string _linkData;
	/// <summary>
	/// Keeps Function_Win to one save per round; Start clears it.
	/// </summary>
	bool _save = false;

	//Color Guitar.
	public Sprite[] _tailGuitar = new Sprite[4];

	//Image Combo.
	public GameObject _Combo;

	//Order layer.
	private int _orderLayer = 10;

	//MAIN PLAY GAME.
	void Start () 
	{
		//Color Guitar.
		Function_ColorTailGuitar();

		//Name song.
		GameObject.Find("Text_NameSong").GetComponent<Text>().text = _nameSong;

		//Set Screen.
		_showScreen = false;
		_save       = false;
		// Re-armed here so one end-of-round sound can play in this round.
		_playSound  = true;

		//set time.
		Time.timeScale = 1;

		//set NoteMiss- NoteBorn.
		_maxNumCombo 	= 0;
		// These tallies are static, so without this reset a replay would start from the last
		// round's totals.
		_numCombo 		= 0;
		_numBad 		= 0;
		_numGood 		= 0;
		_numGreat 		= 0;
		_numMiss 		= 0;
		_numPerfect 	= 0;
  		//-----Score-----//
		_Score 		= 0;
		//-----Order-----//
		_orderLayer = 10;

		//Difficult.
		if (_nameSong == "Training 01" || _nameSong == "Training 02")
		{
			// Each branch keeps _speedNote at _setTimeTempo/16 and scales the spawn interval from
			// _setTimeTempo/_heroDifficult. With the defaults 2 and 4 that base is 0.5 s, so the
			// training songs get 1.0 s on easy, 0.5 s on normal and about 0.33 s on hard. A
			// difficulty string outside the three leaves both values as they were.
			if (MainCode_Difficult._chooseDifficult == "easy") {

				_speedNote 	  = (_setTimeTempo/16);
				_tempoRound   = (_setTimeTempo / _heroDifficult ) * 2;
			
			} else if (MainCode_Difficult._chooseDifficult == "nomar") {

				_speedNote    = (_setTimeTempo/16);
				_tempoRound   = _setTimeTempo / _heroDifficult;

			} else if (MainCode_Difficult._chooseDifficult == "hard") {
				
				_speedNote    = (_setTimeTempo/16);
				_tempoRound   = (_setTimeTempo / _heroDifficult) / 1.5f;
			}
		} else {
			if (MainCode_Difficult._chooseDifficult == "easy") {

				_speedNote    = (_setTimeTempo/16);
				// Other songs use a smaller easy factor: 0.5 × 1.5 gives 0.75 s between rolls with
				// the defaults.
				_tempoRound   = (_setTimeTempo / _heroDifficult ) * 1.5f;
			
			} else if (MainCode_Difficult._chooseDifficult == "nomar") {

				_speedNote    = (_setTimeTempo/16);
				_tempoRound   = _setTimeTempo / _heroDifficult;

			} else if (MainCode_Difficult._chooseDifficult == "hard") {
				
				_speedNote    = (_setTimeTempo/16);
				_tempoRound   = (_setTimeTempo / _heroDifficult) / 1.5f;
			}
		}

		//Miss Note.
		_numMissNote = 0;
		_numBornNote = 0;

		//Max Note.
		if (MainCode_Difficult._chooseDifficult == "easy") {
			
			// Miss cap from the note limit: with 30 notes, easy allows 15 misses, normal 24 and
			// hard 36.
			_maxMissNote  = (int)(_maxBornNote * 0.5f);
		}
		if (MainCode_Difficult._chooseDifficult == "nomar") {
			
			_maxMissNote  = (int)(_maxBornNote * 0.8f);
		}
		if (MainCode_Difficult._chooseDifficult == "hard") {
			
			_maxMissNote  = (int)(_maxBornNote * 1.2f);
		}

		//time -> time tempo.
		_timeTempo    = _tempoRound; 

		//-----
		//Find root.
		for (int i = 1; i <= 4; ++i)
		{
			// Roots are stored at index lane minus one, and Function_BornNote spawns at these
			// positions. The scene needs active objects named Ro_Point_1 to Ro_Point_4.
			_rootTransform[i - 1] = GameObject.Find("Ro_Point_" + i).transform;
		}
		//-----Playsongs-----//
		GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().loop = false;
		// The clip is loaded from Resources by song name, so _nameSong must match an asset under
		// 3_Audio/Track.
		_track = Resources.Load<AudioClip>("3_Audio/Track/" + _nameSong);
		GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().clip = _track;
		GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().Stop ();
		// Stopping first makes the clip start from the beginning even if the source was already
		// playing.
		GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().Play ();
		GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().loop = false;
		//---------Slider---------//
		_sliderTime.maxValue = _track.length - 8;
		_sliderTime.value    = 0;

		_sliderDead.maxValue = _maxMissNote;
		_sliderDead.value    = _maxMissNote;
		//--------------------------------//
		_delayRound = _setTimeDelay - 8 * _timeTempo;
	}

	//Color Guitar.
	public void Function_ColorTailGuitar()
	{	
		// The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
		// Length − 1.
		GameObject.Find("TailGuitar").GetComponent<SpriteRenderer>().sprite = _tailGuitar[Random.Range(0, _tailGuitar.Length)];
	}




	//MAIN console.
	void Update () 
	{
		// Once _numBornNote reaches _maxBornNote the whole frame is skipped: no clock, no spawning
		// and no end check.
		if (_numBornNote < _maxBornNote) 
		{
			//CHECK IF WE HAVE MISSED TOO MANY NOTES -> NOT ALLOW
			if (_numMissNote < _maxMissNote)
			{
				//-----Bonus time tempo.------//
				_timeDelay = _timeDelay + Time.deltaTime;
				//--------------------------------------------//
				if ((int)((_delayRound + _timeTempo) - _timeDelay) > 0) {
				
					// The lead-in _delayRound is _setTimeDelay minus eight intervals, e.g. 3 − 8 ×
					// 0.5 = −1 on normal. The shown count is _delayRound + _timeTempo − clock,
					// truncated, so from a clock of zero it is already below zero there and the
					// text stays blank; only positive whole values are shown.
					GameObject.Find("Text_Time").GetComponent<Text>().text = ((int)((_delayRound + _timeTempo) - _timeDelay)).ToString();
				} else {
					
					GameObject.Find("Text_Time").GetComponent<Text> ().text = string.Empty;	
				}
				//---------Slider update---------//
				_sliderTime.value    = _timeDelay;
				//Function_Show time song.
				Function_TimeSong((int)(_sliderTime.maxValue - _sliderTime.value));
				

				//check time delay.
				if (_timeDelay >= _delayRound) {

					// Spawning runs only between the lead-in and the playable end. Before the
					// lead-in the clock still runs, but neither spawn method is called, so
					// _timeTempo does not count down.
					if (_timeDelay < (_track.length - 8)) {
						
						//Function->born note.
						Function_BornNote();
						// Runs after the spawn in the same frame, so the interval countdown starts
						// on the frame a roll closes the gate.
						Function_AllowBornNote();
					}
				}
			
				//--------------------------------------------//
				//Check when the end of the song.
				if (_timeDelay >= (_track.length - 8)) {

					//show screen.
					_showScreen = true;
				
					if (_showWin) {

						//Function_WinScreen.
						Function_WinScreen();
						_showWin = false;
					}
				}
			//Lose.
			} else {

				// This branch runs every frame while misses are at the cap; only the sound is
				// guarded, and the game-over screen is activated again each time.
				_showScreen  = true;

				if (_playSound) {
					
					GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().Stop ();
					GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().loop = false;
					// Stopping the music first leaves the lose sound playing alone on the same
					// source.
					GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Music(Clone)").GetComponent<Module_MusicSound>()._SoundLose);
					_playSound = false;
				}
				//set screen.
				_screenGAMEOVER.SetActive(true);
			}
		}
	}

	//START PLAYGAME.
	//SHOW EFFECT SCORE
	public void Function_TextScoreEff()
	{
		// Turning the object off and on in one call runs its enable path again, so an effect that
		// plays on enable starts over from its beginning.
		_texttttScore.SetActive(false);
		_texttttScore.SetActive(true);
	}

	//TIME SONG
	private void Function_TimeSong(int _time)
	{
		// Shows remaining seconds as minutes:seconds using integer division: 75 gives 1:15, 65
		// gives 1:05, 5 gives 0:05, and zero or less shows 0:00.
		if (_time > 0) {
			
			if ((_time - 60*(_time/60)) > 9) {

					GameObject.Find("Text_TimeSong").GetComponent<Text>().text = (_time/60) + ":" + (_time - 60*(_time/60));

					// Colour changes in only two cases: gray for a minute or more with two-digit
					// seconds, and red for a single-digit time under a minute. Other times keep
					// the last colour set.
					if((_time/60) > 0)
						GameObject.Find("Text_TimeSong").GetComponent<Text>().color = Color.gray;
			} else if ((_time - 60*(_time/60)) <= 9) {
				
					GameObject.Find("Text_TimeSong").GetComponent<Text> ().text = (_time/60) + ":0" + (_time - 60*(_time/60));

					if((_time/60) == 0)
						GameObject.Find("Text_TimeSong").GetComponent<Text>().color = Color.red;					
			}

		} else {

			GameObject.Find("Text_TimeSong").GetComponent<Text> ().text = "0:00";
		}
	}

	//BORN NOTE.
	private void Function_BornNote()
	{
		// Called every frame in the spawn window, but it acts only when the gate is open; each
		// open gate yields one roll.
		if (_boolAllowBornNote) {

			//Random.//
			if (_nameSong == "Training 01") {

				// The int Random.Range returns min when min equals max, so Training 01 always
				// rolls 0 and every one of its rolls spawns a note.
				_randBornNote  = Random.Range(0, 0);

			} else if (_nameSong == "Training 02") {

				// Training 02 rolls 0 to 5 and other songs 0 to 7, which sets how often a roll is
				// skipped below.
				_randBornNote  = Random.Range(0, 6);
			} else {
				
				_randBornNote  = Random.Range(0, 8);
			}

			if (MainCode_Difficult._chooseDifficult == "easy") {
				
				// Easy spawns on rolls 0 to 4: 5 of 8 rolls for a normal song, 5 of 6 for Training
				// 02.
				if (_randBornNote <= 4) {

					// Lane 1 to 4 picks the root, destination, sprite and text point with the
					// matching number; the scene needs De_Point_n and Text_Point_n for each lane.
					int _lane  = Random.Range (1, 5);

					//create -> NOTE.
					switch (_lane)
					{
						case 1:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[0].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	          = GameObject.Find("De_Point_1").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[0];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_1").transform;
							break;
						case 2:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[1].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_2").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[1];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_2").transform;
							break;
						case 3:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[2].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_3").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[2];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_3").transform;
							break;
						case 4:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[3].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_4").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[3];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_4").transform;
							break;
							default: 
								break;
					}
					//speed. -> note,
					_note.GetComponent<MainCode_Note>()._speedMove = _speedNote;
					//time.-> note;
					_note.GetComponent<MainCode_Note>()._speedGrowUp 	 = _timeTempo;
					//layer.
					_orderLayer++;
					// Each note gets a sorting order one above the previous note, so newer notes
					// are drawn over older ones; the count restarts at 10 in Start.
					_note.GetComponent<SpriteRenderer>().sortingOrder  = _orderLayer;

					_boolAllowBornNote = false;

				} else {
					
					// Cleared even when nothing spawns, so a skipped roll still costs a full
					// interval.
					_boolAllowBornNote = false;
				}
				 
			} else if (MainCode_Difficult._chooseDifficult == "nomar") {

				// Normal spawns on rolls 0 to 6 (7 of 8 for a normal song, every roll for Training
				// 02). It gives notes a _speedGrowUp of 1.5 intervals, against 1 on easy and 2 on
				// hard.
				if (_randBornNote <= 6) {
					
					int _lane  = Random.Range (1, 5);

					//create -> NOTE.
					switch (_lane)
					{
						case 1:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[0].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	          = GameObject.Find("De_Point_1").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[0];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_1").transform;
							break;
						case 2:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[1].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_2").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[1];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_2").transform;
							break;
						case 3:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[2].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_3").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[2];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_3").transform;
							break;
						case 4:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[3].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_4").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[3];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_4").transform;
							break;
							default: 
								break;
					}
					//speed. -> note,
					_note.GetComponent<MainCode_Note>()._speedMove = _speedNote;
					//time.-> note.
					_note.GetComponent<MainCode_Note>()._speedGrowUp 	 = _timeTempo * 1.5f;
					//layer.
					_orderLayer++;
					_note.GetComponent<SpriteRenderer>().sortingOrder  = _orderLayer;

					_boolAllowBornNote = false;
				} else {

					_boolAllowBornNote = false;
				}

			} else if (MainCode_Difficult._chooseDifficult == "hard") {

				// Same spawn odds as easy. Here _timeTempo always equals _tempoRound, because
				// either Start set it or the gate opened only when Function_AllowBornNote refilled
				// it.
				if (_randBornNote <= 4) {
					
					int _lane  = Random.Range (1, 5);

					//create -> NOTE.
					switch (_lane)
					{
						case 1:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[0].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	          = GameObject.Find("De_Point_1").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[0];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_1").transform;
							break;
						case 2:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[1].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_2").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[1];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_2").transform;
							break;
						case 3:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[2].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_3").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[2];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_3").transform;
							break;
						case 4:
							//Create.
							_note = Instantiate(_PRE_NOTE, _rootTransform[3].transform.position, Quaternion.identity) as GameObject;
							//Assets default.
							_note.GetComponent<MainCode_Note>()._desPositon 	 = GameObject.Find("De_Point_4").transform;
							_note.GetComponent<SpriteRenderer>().sprite = _noteSprite[3];
							//Point.
							_note.GetComponent<MainCode_Note>()._textPoition 	 = GameObject.Find("Text_Point_4").transform;
							break;
							default: 
								break;
					}
					//speed. -> note,
					_note.GetComponent<MainCode_Note>()._speedMove = _speedNote;
					//time.-> note.
					_note.GetComponent<MainCode_Note>()._speedGrowUp 	 = _timeTempo * 2;
					//layer.
					_orderLayer++;
					_note.GetComponent<SpriteRenderer>().sortingOrder  = _orderLayer;

					_boolAllowBornNote = false;

				} else {

					_boolAllowBornNote = false;
				}
			}
		}
	}

	//ALLOW BONE NOTE.
	private void Function_AllowBornNote()
	{
		// Counts down only while the gate is closed. When the countdown passes zero the gate opens
		// and the full interval is restored, dropping any overshoot; with a 0.5 s interval, a roll
		// comes about every 0.5 s.
		if (!_boolAllowBornNote) {

			_timeTempo = _timeTempo - Time.deltaTime;
			if (_timeTempo <= 0) {

				_boolAllowBornNote = true;
				_timeTempo 		  = _tempoRound;
			} 
		}
	}

	//ANIMATION LIGHT BUTTONS.
	public void Function_AnimationButtonTouch(GameObject _button)
	{
		// Same off-then-on toggle as Function_TextScoreEff, restarting the pressed button's light
		// effect.
		_button.SetActive(false);
		_button.SetActive(true);
	}

	//CLOSE SCREEN.
	public void Function_CloseScreen(GameObject _screen)
	{
		_screen.SetActive(false);
	}

	//OPEN SCREEN.
	public void Function_OpenScene(string _screen)
	{
		// The button sound is started on A_Sound before Application.LoadLevel replaces the scene
		// named by the argument.
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
		Application.LoadLevel (_screen);
	}




	//WIN SCREEN.
	public void Function_WinScreen()
	{
		// Function_Win runs after one second of scaled time. It is named by string, so renaming it
		// breaks this call without a compile error.
		Invoke("Function_Win", 1);
	}
	//Function_win;
	private void Function_Win()
	{
		// Skipped when the lose branch already used _playSound, so no ad or win sound plays then.
		if (_playSound) {

			//Ads.
			Maincode_GoogleAdmod.Quangcao_Interstitial();
		
			//-------Sound-------//
			//Stop Sound.
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().Stop ();
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().loop = false;
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Music(Clone)").GetComponent<Module_MusicSound>()._SoundWin);
			//--------------------//
			_playSound = false;
		}
		//set screen.
		_screenComplete.SetActive(true);

		// The run still going at the end of the song counts toward the best combo as well.
		if (_numCombo >= _maxNumCombo)
			_maxNumCombo = _numCombo;

		//---------text-------------//
		Invoke("Text_Perfect", 1);
		// Results appear half a second apart from 1 s to 4 s, and the stars follow from 4.5 s, all
		// in scaled time.
		Invoke("Text_Great", 1.5f);
		Invoke("Text_Good", 2);
		Invoke("Text_Bad", 2.5f);
		Invoke("Text_Miss", 3);
		Invoke("Text_Score",3.5f);
		Invoke("Text_MaxCombo", 4);

		//---------star-------------//
		if (_numMissNote <= (int)(_maxMissNote - 0.72f * _maxMissNote)) {

			//Active down.
			_Star = 3;

			// Star cut-offs are 28% and 56% of the miss cap, truncated. With a cap of 24, 24 −
			// 17.28 gives 6 and 24 − 10.56 gives 13, so 0–6 misses earn 3 stars, 7–13 earn 2, and
			// more earn 1.
			Invoke("Function_Star_1",  4.5f);
			Invoke("Function_Star_2",  5.5f);
			Invoke("Function_Star_3",  6.5f);

		} else if (_numMissNote > (int)(_maxMissNote - 0.72f * _maxMissNote) && _numMissNote <= (int)(_maxMissNote - 0.44f * _maxMissNote)) {
			
			//Active down.
			_Star = 2;

			Invoke("Function_Star_1",  4.5f);
			Invoke("Function_Star_2",  5.5f);

			// Stars not earned are switched off here instead of being left in their scene state.
			_star3.SetActive(false);
		} else {

			//Active down.
			_Star = 1;

			Invoke("Function_Star_1",  4.5f);

			_star2.SetActive(false);
			_star3.SetActive(false);
		}

		//----------Save star--------//
		if (_save == false) {

			// The save happens at once, before the staged reveal has finished.
			Function_SaveStar();
			_save = true;
		}

		//DELETE COMBO.
		try {
			// GameObject.Find returns null when no active object has that name; the catch absorbs
			// the exception that SetActive then throws if the combo image is already hidden.
			GameObject.Find("Image_Combo").SetActive(false);
		} catch {
		}
	}

	//---star---
	private void Function_Star_1()
	{
		// Stopping the sound source first cuts any earlier one-shot, so star sounds do not
		// overlap.
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().Stop ();
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_Star);

		_star1.SetActive(true);
	}
	private void Function_Star_2()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().Stop ();
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_Star);

		_star2.SetActive(true);
	}
	private void Function_Star_3()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().Stop ();
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_Star);

		_star3.SetActive(true);
	}

	//---TEXT---//
	private void Text_Perfect()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		// The panel is activated before the lookup because GameObject.Find only finds active
		// objects; if Text_Perfect sits under this panel, it must be active first.
		_textPerfect.SetActive(true);
		GameObject.Find("Text_Perfect").GetComponent<Text>().text = _numPerfect.ToString();
	}
	private void Text_Great()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		_textGreat.SetActive(true);
		GameObject.Find("Text_Great").GetComponent<Text>().text = _numGreat.ToString();
	}
	private void Text_Good()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		_textGood.SetActive(true);
		GameObject.Find("Text_Good").GetComponent<Text>().text = _numGood.ToString();
	}
	private void Text_Bad()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		_textBad.SetActive(true);
		GameObject.Find("Text_Bad").GetComponent<Text>().text = _numBad.ToString();
	}
	private void Text_Miss()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		_textMiss.SetActive(true);
		GameObject.Find("Text_Miss").GetComponent<Text>().text = _numMiss.ToString();
	}
	private void Text_Score()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		_textWinScore.SetActive(true);
		GameObject.Find("Text_Win_Score").GetComponent<Text>().text = "Score: " + _Score.ToString();
	}
	private void Text_MaxCombo()
	{
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_CallText);

		_textWinCombo.SetActive(true);
		GameObject.Find("Text_MaxCombo").GetComponent<Text>().text = "Max Combo: " + _maxNumCombo.ToString();
	}

	//PLAUSE.
	public void Function_Pause()
	{
		//Ads.
		Maincode_GoogleAdmod.Quangcao_Interstitial();

		//Sound.
		GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);

		// Acts as a toggle on Time.timeScale, and an interstitial is requested on every press,
		// pausing or resuming. While the scale is 0, deltaTime and Invoke timers stop, freezing
		// the round clock and any pending result reveals.
		if (Time.timeScale == 0) {
			
			Time.timeScale = 1;
			_screenPause.SetActive(false);
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().Play();

		} else {//Sound.
			GameObject.Find("A_Sound(Clone)").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("A_Sound(Clone)").GetComponent<Module_MusicSound>().S_ButtonNext);
			//DELETE COMBO.
			try {
			
				// Hides the combo image; the lookup sits in a try for the same reason as in
				// Function_Win.
				GameObject.Find("Image_Combo").SetActive(false);
			} catch {
			}

			Time.timeScale = 0;
			_screenPause.SetActive(true);
			GameObject.Find("A_Music(Clone)").GetComponent<AudioSource>().Pause();
	
		}
	}

				//--Save Data--//
	private  void Function_SaveStar()
	{
		// Rewrites this song's entry in the XML file for the current voice set and difficulty.
		XmlDocument _xmlDoc = new XmlDocument();
		// A null resolver keeps Load from fetching any external DTD or entity the file refers to.
		_xmlDoc.XmlResolver = null;

		//Check.
		if (MainCode_Difficult._MusicForMale == "yes") {
			
			// The male or female set and then the difficulty pick one of six paths; a difficulty
			// outside the three leaves _linkData as it was.
			switch (MainCode_Difficult._chooseDifficult) {
			   case "easy": 
				    _linkData = Mode_PathXml.Xml_Path_Male_DataSongEasy;
			        break; 
			   case "nomar":
				   	_linkData = Mode_PathXml.Xml_Path_Male_DataSongNomar;
			        break; 
			   case "hard":
				   _linkData = Mode_PathXml.Xml_Path_Male_DataSongHard;
			        break;
			}
		
		} else {

			switch (MainCode_Difficult._chooseDifficult) {
			   case "easy": 
				    _linkData = Mode_PathXml.Xml_Path_Female_DataSongEasy;
			        break; 
			   case "nomar":
				   	_linkData = Mode_PathXml.Xml_Path_Female_DataSongNomar;
			        break; 
			   case "hard":
				   _linkData = Mode_PathXml.Xml_Path_Female_DataSongHard;
			        break;
			}
		}

		_xmlDoc.Load(_linkData);

		XmlNode _root 		  = _xmlDoc.DocumentElement;

		//Star.
		XmlNode _nodeStar 		  = _root.ChildNodes[_idSong].ChildNodes[1];
		// Each song element holds the score as its first child and the stars as its second.
		// _idSong picks the element by position, so the file's order must match the song ids. Both
		// values are overwritten with this round's results, not compared with earlier ones.
		_nodeStar.InnerText	  = _Star.ToString();

		XmlNode _nodeScore		  = _root.ChildNodes[_idSong].ChildNodes[0];
		_nodeScore.InnerText		  = _Score.ToString();

		//Save.
		_xmlDoc.Save(_linkData);
	}

	//SHOW COMBO.
	public void Function_ShowCombo()
	{
		// Restarts the combo image's enable effect, then shows the running combo count.
		_Combo.SetActive(false);
		_Combo.SetActive(true);

		_Combo.GetComponentInChildren<Text>().text = _numCombo.ToString();
	}
}
