/*
 * Fills the labels of a success panel when it starts: the current and next level from the saved
 * level ID, and the current and best score, all read from GameArchives.Instance. Each child
 * GameObject is found by name once, through FindGameObjectByNameInAllChildren, and cached in a
 * field. Its Transform, RectTransform, CanvasRenderer, Image or Text is fetched through that
 * GameObject property and cached in its own field in the same way. SuperOnStart runs the base
 * start step and then writes four Text labels, the level labels first and the two scores after.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SucceedPanel
/// Generate By CodeCat
/// </summary>
public class SucceedPanel : EffectWidget
{
	
	/// <summary>
	/// Holds the panel's own GameObject, taken from this.gameObject on the first read of
	/// ccSucceedPanel; the panel's Transform and component properties all go through that property.
	/// </summary>
	GameObject mSucceedPanel;
	/*Generate Info Begin*/
	public GameObject ccSucceedPanel{
		get{ 
			// The bool test on a UnityEngine.Object is false both for null and for a destroyed
			// object, so the cache is refilled rather than handing back a dead reference.
			if(!mSucceedPanel){
				mSucceedPanel = this.gameObject;
			}
			return mSucceedPanel;
		}
	}
	Transform mSucceedPanelTransform;
	public Transform ccSucceedPanelTransform{
		get{ 
			if(!mSucceedPanelTransform){
				// Takes the transform from the cached GameObject rather than this.transform, so
				// all panel properties share the one ccSucceedPanel lookup.
				mSucceedPanelTransform = ccSucceedPanel.transform;
			}
			return mSucceedPanelTransform;
		}
	}
	RectTransform mSucceedPanel_RectTransform;
	public RectTransform ccSucceedPanel_RectTransform{
		get{ 
			// Components are checked with == null instead of the bool test; Unity overloads both
			// for UnityEngine.Object, so a destroyed component also counts as missing. If the
			// object has no RectTransform, GetComponent returns null, nothing is cached and the
			// lookup repeats on every read.
			if(mSucceedPanel_RectTransform == null){
				mSucceedPanel_RectTransform = ccSucceedPanel.GetComponent<RectTransform>();
			}
			return mSucceedPanel_RectTransform;
		}
	}
	CanvasRenderer mSucceedPanel_CanvasRenderer;
	public CanvasRenderer ccSucceedPanel_CanvasRenderer{
		get{ 
			if(mSucceedPanel_CanvasRenderer == null){
				mSucceedPanel_CanvasRenderer = ccSucceedPanel.GetComponent<CanvasRenderer>();
			}
			return mSucceedPanel_CanvasRenderer;
		}
	}
	GameObject mBack;
	public GameObject ccBack{
		get{ 
			if(!mBack){
				// Finds the child by its name, so this string has to match the child's object name
				// in the hierarchy. If the lookup yields no object, the field stays empty and the
				// search runs again on the next read. The dependent properties below then fail
				// when they dereference it.
				mBack = this.gameObject.FindGameObjectByNameInAllChildren("Back");
			}
			return mBack;
		}
	}
	Transform mBackTransform;
	public Transform ccBackTransform{
		get{ 
			if(!mBackTransform){
				// Reads ccBack rather than mBack, so the child is looked up first when this is the
				// first access.
				mBackTransform = ccBack.transform;
			}
			return mBackTransform;
		}
	}
	RectTransform mBack_RectTransform;
	public RectTransform ccBack_RectTransform{
		get{ 
			if(mBack_RectTransform == null){
				mBack_RectTransform = ccBack.GetComponent<RectTransform>();
			}
			return mBack_RectTransform;
		}
	}
	CanvasRenderer mBack_CanvasRenderer;
	public CanvasRenderer ccBack_CanvasRenderer{
		get{ 
			if(mBack_CanvasRenderer == null){
				mBack_CanvasRenderer = ccBack.GetComponent<CanvasRenderer>();
			}
			return mBack_CanvasRenderer;
		}
	}
	Image mBack_Image;
	public Image ccBack_Image{
		get{ 
			if(mBack_Image == null){
				mBack_Image = ccBack.GetComponent<Image>();
			}
			return mBack_Image;
		}
	}
	/// <summary>
	/// Bar, SucceedScore, TipsSucceed, HighestScoreTips, HighestScore, SucceedProgress,
	/// CurrentLevelText, NextLevelText, SucceedTips and OperateTips repeat the Back pattern. Each
	/// has a by-name child lookup, then Transform, RectTransform and CanvasRenderer, then an Image
	/// or a Text depending on the child.
	/// </summary>
	GameObject mBar;
	public GameObject ccBar{
		get{ 
			if(!mBar){
				mBar = this.gameObject.FindGameObjectByNameInAllChildren("Bar");
			}
			return mBar;
		}
	}
	Transform mBarTransform;
	public Transform ccBarTransform{
		get{ 
			if(!mBarTransform){
				mBarTransform = ccBar.transform;
			}
			return mBarTransform;
		}
	}
	RectTransform mBar_RectTransform;
	public RectTransform ccBar_RectTransform{
		get{ 
			if(mBar_RectTransform == null){
				mBar_RectTransform = ccBar.GetComponent<RectTransform>();
			}
			return mBar_RectTransform;
		}
	}
	CanvasRenderer mBar_CanvasRenderer;
	public CanvasRenderer ccBar_CanvasRenderer{
		get{ 
			if(mBar_CanvasRenderer == null){
				mBar_CanvasRenderer = ccBar.GetComponent<CanvasRenderer>();
			}
			return mBar_CanvasRenderer;
		}
	}
	Image mBar_Image;
	public Image ccBar_Image{
		get{ 
			if(mBar_Image == null){
				mBar_Image = ccBar.GetComponent<Image>();
			}
			return mBar_Image;
		}
	}
	GameObject mSucceedScore;
	public GameObject ccSucceedScore{
		get{ 
			if(!mSucceedScore){
				mSucceedScore = this.gameObject.FindGameObjectByNameInAllChildren("SucceedScore");
			}
			return mSucceedScore;
		}
	}
	Transform mSucceedScoreTransform;
	public Transform ccSucceedScoreTransform{
		get{ 
			if(!mSucceedScoreTransform){
				mSucceedScoreTransform = ccSucceedScore.transform;
			}
			return mSucceedScoreTransform;
		}
	}
	RectTransform mSucceedScore_RectTransform;
	public RectTransform ccSucceedScore_RectTransform{
		get{ 
			if(mSucceedScore_RectTransform == null){
				mSucceedScore_RectTransform = ccSucceedScore.GetComponent<RectTransform>();
			}
			return mSucceedScore_RectTransform;
		}
	}
	CanvasRenderer mSucceedScore_CanvasRenderer;
	public CanvasRenderer ccSucceedScore_CanvasRenderer{
		get{ 
			if(mSucceedScore_CanvasRenderer == null){
				mSucceedScore_CanvasRenderer = ccSucceedScore.GetComponent<CanvasRenderer>();
			}
			return mSucceedScore_CanvasRenderer;
		}
	}
	/// <summary>
	/// SetSucceedScoreText writes the current score through this property; the component is fetched
	/// once and reused.
	/// </summary>
	Text mSucceedScore_Text;
	public Text ccSucceedScore_Text{
		get{ 
			if(mSucceedScore_Text == null){
				mSucceedScore_Text = ccSucceedScore.GetComponent<Text>();
			}
			return mSucceedScore_Text;
		}
	}
	GameObject mTipsSucceed;
	public GameObject ccTipsSucceed{
		get{ 
			if(!mTipsSucceed){
				mTipsSucceed = this.gameObject.FindGameObjectByNameInAllChildren("TipsSucceed");
			}
			return mTipsSucceed;
		}
	}
	Transform mTipsSucceedTransform;
	public Transform ccTipsSucceedTransform{
		get{ 
			if(!mTipsSucceedTransform){
				mTipsSucceedTransform = ccTipsSucceed.transform;
			}
			return mTipsSucceedTransform;
		}
	}
	RectTransform mTipsSucceed_RectTransform;
	public RectTransform ccTipsSucceed_RectTransform{
		get{ 
			if(mTipsSucceed_RectTransform == null){
				mTipsSucceed_RectTransform = ccTipsSucceed.GetComponent<RectTransform>();
			}
			return mTipsSucceed_RectTransform;
		}
	}
	CanvasRenderer mTipsSucceed_CanvasRenderer;
	public CanvasRenderer ccTipsSucceed_CanvasRenderer{
		get{ 
			if(mTipsSucceed_CanvasRenderer == null){
				mTipsSucceed_CanvasRenderer = ccTipsSucceed.GetComponent<CanvasRenderer>();
			}
			return mTipsSucceed_CanvasRenderer;
		}
	}
	Image mTipsSucceed_Image;
	public Image ccTipsSucceed_Image{
		get{ 
			if(mTipsSucceed_Image == null){
				mTipsSucceed_Image = ccTipsSucceed.GetComponent<Image>();
			}
			return mTipsSucceed_Image;
		}
	}
	GameObject mHighestScoreTips;
	public GameObject ccHighestScoreTips{
		get{ 
			if(!mHighestScoreTips){
				mHighestScoreTips = this.gameObject.FindGameObjectByNameInAllChildren("HighestScoreTips");
			}
			return mHighestScoreTips;
		}
	}
	Transform mHighestScoreTipsTransform;
	public Transform ccHighestScoreTipsTransform{
		get{ 
			if(!mHighestScoreTipsTransform){
				mHighestScoreTipsTransform = ccHighestScoreTips.transform;
			}
			return mHighestScoreTipsTransform;
		}
	}
	RectTransform mHighestScoreTips_RectTransform;
	public RectTransform ccHighestScoreTips_RectTransform{
		get{ 
			if(mHighestScoreTips_RectTransform == null){
				mHighestScoreTips_RectTransform = ccHighestScoreTips.GetComponent<RectTransform>();
			}
			return mHighestScoreTips_RectTransform;
		}
	}
	CanvasRenderer mHighestScoreTips_CanvasRenderer;
	public CanvasRenderer ccHighestScoreTips_CanvasRenderer{
		get{ 
			if(mHighestScoreTips_CanvasRenderer == null){
				mHighestScoreTips_CanvasRenderer = ccHighestScoreTips.GetComponent<CanvasRenderer>();
			}
			return mHighestScoreTips_CanvasRenderer;
		}
	}
	Text mHighestScoreTips_Text;
	public Text ccHighestScoreTips_Text{
		get{ 
			if(mHighestScoreTips_Text == null){
				mHighestScoreTips_Text = ccHighestScoreTips.GetComponent<Text>();
			}
			return mHighestScoreTips_Text;
		}
	}
	GameObject mHighestScore;
	public GameObject ccHighestScore{
		get{ 
			if(!mHighestScore){
				mHighestScore = this.gameObject.FindGameObjectByNameInAllChildren("HighestScore");
			}
			return mHighestScore;
		}
	}
	Transform mHighestScoreTransform;
	public Transform ccHighestScoreTransform{
		get{ 
			if(!mHighestScoreTransform){
				mHighestScoreTransform = ccHighestScore.transform;
			}
			return mHighestScoreTransform;
		}
	}
	RectTransform mHighestScore_RectTransform;
	public RectTransform ccHighestScore_RectTransform{
		get{ 
			if(mHighestScore_RectTransform == null){
				mHighestScore_RectTransform = ccHighestScore.GetComponent<RectTransform>();
			}
			return mHighestScore_RectTransform;
		}
	}
	CanvasRenderer mHighestScore_CanvasRenderer;
	public CanvasRenderer ccHighestScore_CanvasRenderer{
		get{ 
			if(mHighestScore_CanvasRenderer == null){
				mHighestScore_CanvasRenderer = ccHighestScore.GetComponent<CanvasRenderer>();
			}
			return mHighestScore_CanvasRenderer;
		}
	}
	Text mHighestScore_Text;
	/// <summary>
	/// SetBestScoreText writes the best score through this property.
	/// </summary>
	public Text ccHighestScore_Text{
		get{ 
			if(mHighestScore_Text == null){
				mHighestScore_Text = ccHighestScore.GetComponent<Text>();
			}
			return mHighestScore_Text;
		}
	}
	GameObject mSucceedProgress;
	public GameObject ccSucceedProgress{
		get{ 
			if(!mSucceedProgress){
				mSucceedProgress = this.gameObject.FindGameObjectByNameInAllChildren("SucceedProgress");
			}
			return mSucceedProgress;
		}
	}
	Transform mSucceedProgressTransform;
	public Transform ccSucceedProgressTransform{
		get{ 
			if(!mSucceedProgressTransform){
				mSucceedProgressTransform = ccSucceedProgress.transform;
			}
			return mSucceedProgressTransform;
		}
	}
	RectTransform mSucceedProgress_RectTransform;
	public RectTransform ccSucceedProgress_RectTransform{
		get{ 
			if(mSucceedProgress_RectTransform == null){
				mSucceedProgress_RectTransform = ccSucceedProgress.GetComponent<RectTransform>();
			}
			return mSucceedProgress_RectTransform;
		}
	}
	CanvasRenderer mSucceedProgress_CanvasRenderer;
	public CanvasRenderer ccSucceedProgress_CanvasRenderer{
		get{ 
			if(mSucceedProgress_CanvasRenderer == null){
				mSucceedProgress_CanvasRenderer = ccSucceedProgress.GetComponent<CanvasRenderer>();
			}
			return mSucceedProgress_CanvasRenderer;
		}
	}
	Image mSucceedProgress_Image;
	public Image ccSucceedProgress_Image{
		get{ 
			if(mSucceedProgress_Image == null){
				mSucceedProgress_Image = ccSucceedProgress.GetComponent<Image>();
			}
			return mSucceedProgress_Image;
		}
	}
	GameObject mCurrentLevelText;
	public GameObject ccCurrentLevelText{
		get{ 
			if(!mCurrentLevelText){
				mCurrentLevelText = this.gameObject.FindGameObjectByNameInAllChildren("CurrentLevelText");
			}
			return mCurrentLevelText;
		}
	}
	Transform mCurrentLevelTextTransform;
	public Transform ccCurrentLevelTextTransform{
		get{ 
			if(!mCurrentLevelTextTransform){
				mCurrentLevelTextTransform = ccCurrentLevelText.transform;
			}
			return mCurrentLevelTextTransform;
		}
	}
	RectTransform mCurrentLevelText_RectTransform;
	public RectTransform ccCurrentLevelText_RectTransform{
		get{ 
			if(mCurrentLevelText_RectTransform == null){
				mCurrentLevelText_RectTransform = ccCurrentLevelText.GetComponent<RectTransform>();
			}
			return mCurrentLevelText_RectTransform;
		}
	}
	CanvasRenderer mCurrentLevelText_CanvasRenderer;
	public CanvasRenderer ccCurrentLevelText_CanvasRenderer{
		get{ 
			if(mCurrentLevelText_CanvasRenderer == null){
				mCurrentLevelText_CanvasRenderer = ccCurrentLevelText.GetComponent<CanvasRenderer>();
			}
			return mCurrentLevelText_CanvasRenderer;
		}
	}
	Text mCurrentLevelText_Text;
	/// <summary>
	/// SetLevelText writes the "Lv." label for the current level here.
	/// </summary>
	public Text ccCurrentLevelText_Text{
		get{ 
			if(mCurrentLevelText_Text == null){
				mCurrentLevelText_Text = ccCurrentLevelText.GetComponent<Text>();
			}
			return mCurrentLevelText_Text;
		}
	}
	GameObject mNextLevelText;
	public GameObject ccNextLevelText{
		get{ 
			if(!mNextLevelText){
				mNextLevelText = this.gameObject.FindGameObjectByNameInAllChildren("NextLevelText");
			}
			return mNextLevelText;
		}
	}
	Transform mNextLevelTextTransform;
	public Transform ccNextLevelTextTransform{
		get{ 
			if(!mNextLevelTextTransform){
				mNextLevelTextTransform = ccNextLevelText.transform;
			}
			return mNextLevelTextTransform;
		}
	}
	RectTransform mNextLevelText_RectTransform;
	public RectTransform ccNextLevelText_RectTransform{
		get{ 
			if(mNextLevelText_RectTransform == null){
				mNextLevelText_RectTransform = ccNextLevelText.GetComponent<RectTransform>();
			}
			return mNextLevelText_RectTransform;
		}
	}
	CanvasRenderer mNextLevelText_CanvasRenderer;
	public CanvasRenderer ccNextLevelText_CanvasRenderer{
		get{ 
			if(mNextLevelText_CanvasRenderer == null){
				mNextLevelText_CanvasRenderer = ccNextLevelText.GetComponent<CanvasRenderer>();
			}
			return mNextLevelText_CanvasRenderer;
		}
	}
	Text mNextLevelText_Text;
	/// <summary>
	/// Receives the label one level above the current one, built by adding one to the parsed level
	/// number.
	/// </summary>
	public Text ccNextLevelText_Text{
		get{ 
			if(mNextLevelText_Text == null){
				mNextLevelText_Text = ccNextLevelText.GetComponent<Text>();
			}
			return mNextLevelText_Text;
		}
	}
	GameObject mSucceedTips;
	public GameObject ccSucceedTips{
		get{ 
			if(!mSucceedTips){
				mSucceedTips = this.gameObject.FindGameObjectByNameInAllChildren("SucceedTips");
			}
			return mSucceedTips;
		}
	}
	Transform mSucceedTipsTransform;
	public Transform ccSucceedTipsTransform{
		get{ 
			if(!mSucceedTipsTransform){
				mSucceedTipsTransform = ccSucceedTips.transform;
			}
			return mSucceedTipsTransform;
		}
	}
	RectTransform mSucceedTips_RectTransform;
	public RectTransform ccSucceedTips_RectTransform{
		get{ 
			if(mSucceedTips_RectTransform == null){
				mSucceedTips_RectTransform = ccSucceedTips.GetComponent<RectTransform>();
			}
			return mSucceedTips_RectTransform;
		}
	}
	CanvasRenderer mSucceedTips_CanvasRenderer;
	public CanvasRenderer ccSucceedTips_CanvasRenderer{
		get{ 
			if(mSucceedTips_CanvasRenderer == null){
				mSucceedTips_CanvasRenderer = ccSucceedTips.GetComponent<CanvasRenderer>();
			}
			return mSucceedTips_CanvasRenderer;
		}
	}
	Text mSucceedTips_Text;
	public Text ccSucceedTips_Text{
		get{ 
			if(mSucceedTips_Text == null){
				mSucceedTips_Text = ccSucceedTips.GetComponent<Text>();
			}
			return mSucceedTips_Text;
		}
	}
	GameObject mOperateTips;
	public GameObject ccOperateTips{
		get{ 
			if(!mOperateTips){
				mOperateTips = this.gameObject.FindGameObjectByNameInAllChildren("OperateTips");
			}
			return mOperateTips;
		}
	}
	Transform mOperateTipsTransform;
	public Transform ccOperateTipsTransform{
		get{ 
			if(!mOperateTipsTransform){
				mOperateTipsTransform = ccOperateTips.transform;
			}
			return mOperateTipsTransform;
		}
	}
	RectTransform mOperateTips_RectTransform;
	public RectTransform ccOperateTips_RectTransform{
		get{ 
			if(mOperateTips_RectTransform == null){
				mOperateTips_RectTransform = ccOperateTips.GetComponent<RectTransform>();
			}
			return mOperateTips_RectTransform;
		}
	}
	CanvasRenderer mOperateTips_CanvasRenderer;
	public CanvasRenderer ccOperateTips_CanvasRenderer{
		get{ 
			if(mOperateTips_CanvasRenderer == null){
				mOperateTips_CanvasRenderer = ccOperateTips.GetComponent<CanvasRenderer>();
			}
			return mOperateTips_CanvasRenderer;
		}
	}
	Text mOperateTips_Text;
	/// <summary>
	/// Every accessor between the Generate Info markers has the same shape: a private cache field
	/// plus a getter that fills it on first read. A new child is added by repeating that block with
	/// the child's name and component type.
	/// </summary>
	public Text ccOperateTips_Text{
		get{ 
			if(mOperateTips_Text == null){
				mOperateTips_Text = ccOperateTips.GetComponent<Text>();
			}
			return mOperateTips_Text;
		}
	}
	/*Generate Info End*/
	
	protected override void SuperOnAwake ()
	{
		// Adds no work of its own to the base awake step.
		base.SuperOnAwake ();
	}
	
	protected override void SuperOnStart ()
	{
		// The base start step runs before any label is touched. The labels are written only this
		// once; nothing in this class refreshes them if the archive values change later.
		base.SuperOnStart ();
		// SetLevelText runs first, so if parsing the level ID throws, the two score labels after
		// it are never set.
		SetLevelText();
		// The scores are read from the GameArchives singleton at this moment and passed in as
		// plain integers.
		SetSucceedScoreText(GameArchives.Instance.CurrentScore);
		SetBestScoreText(GameArchives.Instance.BestScore);
	}
	
	void SetSucceedScoreText(int currentScore)
	{
		// Uses int.ToString with no grouping or padding, so 1500 shows as "1500" and a negative
		// value keeps its minus sign.
		ccSucceedScore_Text.text = currentScore.ToString();
	}

	void SetBestScoreText(int bestScore)
	{
		ccHighestScore_Text.text = bestScore.ToString();
	}
	void SetLevelText()
	{
		// Drops the first character of the level ID's string form and parses the rest as the level
		// number. For example, an ID that prints as "1012" leaves "012", which parses to 12. A
		// one-character string leaves nothing to parse, and a remainder that isn't an integer also
		// fails; both throw a FormatException from int.Parse.
		int currentLevel = int.Parse(GameArchives.Instance.CurrentLevelID.ToString().Substring(1));

		// With the example above, the labels read "Lv.12" and "Lv.13". The next level is always
		// the current one plus one, with no check that such a level exists.
		ccCurrentLevelText_Text.text = "Lv."+currentLevel.ToString();
		ccNextLevelText_Text.text = "Lv."+(currentLevel+1).ToString();
	}
}
