/*
 * A lazily created singleton that loads six saved values from PlayerPrefs on first access. Each
 * setter updates its field, then rewrites all six keys and flushes, so setting one also persists
 * the rest. Reset deletes every PlayerPrefs key, including ones other classes write such as the
 * remove-ads flag, and reloads the defaults.
 */
using UnityEngine;

public class Preferences{
	private static Preferences _instance;

	private int _score;
	private int _rateUs;
	private int _level = 1;
	private int _levelUnlock = 1;
	private int _cMode;
	public bool useCar;
	/// <summary>
	/// 0 until the player rates; MainMenuUI sets it to 1.
	/// </summary>
	private int _isRate = 0;

	private Preferences()
	{
		Load();
	}
	public static Preferences Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Preferences();
			}
			return _instance;
		}
	}
	private void Load()
	{
		_isRate = PlayerPrefs.GetInt ("israte",0);
		_cMode = PlayerPrefs.GetInt ("cMode",0);
		// When a key is missing, level and unlocked level default to 1 and the rest default to 0.
		_level = PlayerPrefs.GetInt("level" , 1);
		_score = PlayerPrefs.GetInt("score" , 0);
		_rateUs = PlayerPrefs.GetInt("rateUs" , 0);
		_levelUnlock = PlayerPrefs.GetInt("levelUnlock" , 1);
	}
	private void Save()
	{
		PlayerPrefs.SetInt("israte" , _isRate);
		PlayerPrefs.SetInt("level" , _level);
		PlayerPrefs.SetInt("score" , _score);
		PlayerPrefs.SetInt("rateUs" , _rateUs);
		PlayerPrefs.SetInt("levelUnlock" , _levelUnlock);
		PlayerPrefs.SetInt ("cMode", _cMode);
		PlayerPrefs.Save();
	}
	public void Reset()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}
	public int isRate
	{
		get
		{
			return _isRate;
		}
		set
		{
			_isRate = value;
			Save();
		}
	}
	public int Level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
			Save();
		}
	}
	public int CarrerMode
	{
		get
		{
			return _cMode;
		}
		set
		{
			_cMode = value;
			Save();
		}
	}
	public int Score
	{
		get
		{
			return _score;
		}
		set
		{
			_score = value;
			Save();
		}
	}
	public int RateUs
	{
		get
		{
			return _rateUs;
		}
		set
		{
			_rateUs = value;
			Save();
		}
	}
	public int LevelUnlock
	{
		get
		{
			return _levelUnlock;
		}
		set
		{
			_levelUnlock = value;
			Save();
		}
	}
}	
