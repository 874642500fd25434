/*
 * Shows the player's health as a row of heart images, one per point of max HP, plus an emoji image
 * that pops in and out above it. The cc properties look up child objects named "root", "heart" and
 * "emoji" on first use and cache them and their components in the backing fields. Init must run
 * before Recover or BeAttack, because it builds the heart array those methods index. Damage and
 * healing clamp mHP and recolor only the hearts between the old and new values. Show, Hide and
 * ShowEmoji kill running tweens before starting new ones.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PlayerLifebar : Lifebar
{
	private GameObject mPlayerLifebar;
	private Transform mPlayerLifebarTransform;
	private RectTransform mPlayerLifebar_RectTransform;
	private CanvasGroup mPlayerLifebar_CanvasGroup;
	private GameObject mroot;
	private Transform mrootTransform;
	private RectTransform mroot_RectTransform;
	private GridLayoutGroup mroot_GridLayoutGroup;
	private GameObject mheart;
	private Transform mheartTransform;
	private RectTransform mheart_RectTransform;
	private CanvasRenderer mheart_CanvasRenderer;
	private Image mheart_Image;
	private GameObject memoji;
	private Transform memojiTransform;
	private RectTransform memoji_RectTransform;
	private CanvasRenderer memoji_CanvasRenderer;
	private Image memoji_Image;
	private Image[] mHearts;

	public GameObject ccPlayerLifebar
	{
		get
		{
			// Unity overloads the bool test so a destroyed object also counts as missing, which
			// makes the getter look it up again.
			if (!mPlayerLifebar)
			{
				mPlayerLifebar = gameObject;
			}
			return mPlayerLifebar;
		}
	}

	public Transform ccPlayerLifebarTransform
	{
		get
		{
			if (!mPlayerLifebarTransform)
			{
				mPlayerLifebarTransform = ccPlayerLifebar.transform;
			}
			return mPlayerLifebarTransform;
		}
	}

	public RectTransform ccPlayerLifebar_RectTransform
	{
		get
		{
			// Unity's overloaded == also treats a destroyed component as null, so the component is
			// fetched again in that case.
			if (mPlayerLifebar_RectTransform == null)
			{
				mPlayerLifebar_RectTransform = ccPlayerLifebar.GetComponent<RectTransform>();
			}
			return mPlayerLifebar_RectTransform;
		}
	}

	public CanvasGroup ccPlayerLifebar_CanvasGroup
	{
		get
		{
			if (mPlayerLifebar_CanvasGroup == null)
			{
				mPlayerLifebar_CanvasGroup = ccPlayerLifebar.GetComponent<CanvasGroup>();
			}
			return mPlayerLifebar_CanvasGroup;
		}
	}

	public GameObject ccroot
	{
		get
		{
			if (!mroot)
			{
				// Searches every descendant by name rather than only direct children, so "root"
				// can sit at any depth in the prefab.
				mroot = TallaTra.FindGameObjectByNameInAllChildren(gameObject, "root");
			}
			return mroot;
		}
	}

	public Transform ccrootTransform
	{
		get
		{
			if (!mrootTransform)
			{
				mrootTransform = ccroot.transform;
			}
			return mrootTransform;
		}
	}

	public RectTransform ccroot_RectTransform
	{
		get
		{
			if (mroot_RectTransform == null)
			{
				mroot_RectTransform = ccroot.GetComponent<RectTransform>();
			}
			return mroot_RectTransform;
		}
	}

	public GridLayoutGroup ccroot_GridLayoutGroup
	{
		get
		{
			if (mroot_GridLayoutGroup == null)
			{
				mroot_GridLayoutGroup = ccroot.GetComponent<GridLayoutGroup>();
			}
			return mroot_GridLayoutGroup;
		}
	}

	public GameObject ccheart
	{
		get
		{
			if (!mheart)
			{
				mheart = TallaTra.FindGameObjectByNameInAllChildren(gameObject, "heart");
			}
			return mheart;
		}
	}

	public Transform ccheartTransform
	{
		get
		{
			if (!mheartTransform)
			{
				mheartTransform = ccheart.transform;
			}
			return mheartTransform;
		}
	}

	public RectTransform ccheart_RectTransform
	{
		get
		{
			if (mheart_RectTransform == null)
			{
				mheart_RectTransform = ccheart.GetComponent<RectTransform>();
			}
			return mheart_RectTransform;
		}
	}

	public CanvasRenderer ccheart_CanvasRenderer
	{
		get
		{
			if (mheart_CanvasRenderer == null)
			{
				mheart_CanvasRenderer = ccheart.GetComponent<CanvasRenderer>();
			}
			return mheart_CanvasRenderer;
		}
	}

	public Image ccheart_Image
	{
		get
		{
			if (mheart_Image == null)
			{
				mheart_Image = ccheart.GetComponent<Image>();
			}
			return mheart_Image;
		}
	}

	public GameObject ccemoji
	{
		get
		{
			if (!memoji)
			{
				memoji = TallaTra.FindGameObjectByNameInAllChildren(gameObject, "emoji");
			}
			return memoji;
		}
	}

	public Transform ccemojiTransform
	{
		get
		{
			if (!memojiTransform)
			{
				memojiTransform = ccemoji.transform;
			}
			return memojiTransform;
		}
	}

	public RectTransform ccemoji_RectTransform
	{
		get
		{
			if (memoji_RectTransform == null)
			{
				memoji_RectTransform = ccemoji.GetComponent<RectTransform>();
			}
			return memoji_RectTransform;
		}
	}

	public CanvasRenderer ccemoji_CanvasRenderer
	{
		get
		{
			if (memoji_CanvasRenderer == null)
			{
				memoji_CanvasRenderer = ccemoji.GetComponent<CanvasRenderer>();
			}
			return memoji_CanvasRenderer;
		}
	}

	public Image ccemoji_Image
	{
		get
		{
			if (memoji_Image == null)
			{
				memoji_Image = ccemoji.GetComponent<Image>();
			}
			return memoji_Image;
		}
	}

	public static PlayerLifebar Create(Transform target, Vector3 offset, int maxHP)
	{
		// Builds the bar from the prefab at this resource path via the base class's generic
		// Create.
		return Lifebar.Create<PlayerLifebar>("UI/Prefabs/PlayerLifebar", target, offset, maxHP);
	}

	protected override void Init(Transform target, Vector3 offset, int maxHP)
    {
        base.Init(target, offset, maxHP);

        // Starts the emoji transparent and at zero scale, so the first ShowEmoji fades and grows
        // it in from nothing.
        ccemoji_Image.color = new Color(1, 1, 1, 0);
		ccemojiTransform.localScale = Vector3.zero;

        // maxHP must be at least 1, because slot 0 is filled unconditionally. The prefab's own
        // heart is reused as slot 0, and the others are clones under the same parent so they lay
        // out next to it.
        mHearts = new Image[maxHP];
        mHearts[0] = ccheart_Image;
        for (int i = 1;i < maxHP;++i)
        {
            mHearts[i] = Instantiate(ccheart, ccheartTransform.parent).GetComponent<Image>();
		}
        
    }

    public override void Recover(int hp)
	{
        base.Recover(hp);

		int oldHP = mHP;
        // For example, with mHP 2, mMaxHP 5 and hp 4, the result clamps to 5, and hearts 2, 3 and
        // 4 turn white.
        mHP = Mathf.Clamp(mHP + hp, 0, mMaxHP);

        for (int i = oldHP; i < mHP; ++i)
        {
            mHearts[i].color = Color.white;
        }
	}

	public override void BeAttack(int atk)
	{
        base.BeAttack(atk);

		int oldHP = mHP;
		// For example, with mHP 3 and atk 5, the result clamps to 0, and hearts 0, 1 and 2 turn
		// black. Hearts at or above the new mHP are the lost ones.
		mHP = Mathf.Clamp(mHP - atk, 0, mMaxHP);

		for (int i = mHP; i < oldHP; ++i)
		{
			mHearts[i].color = Color.black;
		}
	}

	public override void Show()
	{
        // Killing the running fade stops an unfinished Hide from overriding this Show. The fade in
        // takes 0.15s, half the length of the fade out.
        ccPlayerLifebar_CanvasGroup.DOKill();
		ccPlayerLifebar_CanvasGroup.DOFade(1, 0.15f);
	}

	public override void Hide()
	{
		ccPlayerLifebar_CanvasGroup.DOKill();
		ccPlayerLifebar_CanvasGroup.DOFade(0, 0.3f);
	}

	public override void ShowEmoji(string spriteName)
	{
		ccemoji_Image.DOKill();
		ccemojiTransform.DOKill();

        // A null or empty name hides the emoji. InBack pulls back slightly before shrinking to
        // zero.
        if (string.IsNullOrEmpty(spriteName))
		{
			ccemoji_Image.DOFade(0, 0.15f);
			ccemojiTransform.DOScale(0, 0.3f).SetEase(Ease.InBack);
		}
        else 
		{
			// The sprite comes from the UI atlas by name, and SetNativeSize resizes the image to
			// that sprite before it fades in. OutBack overshoots scale 1 and then settles.
			ccemoji_Image.sprite = UGUIAtlas.GetSprite(spriteName);
			ccemoji_Image.SetNativeSize();

			ccemoji_Image.DOFade(1, 0.15f);
			ccemojiTransform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
		}
	}
    
}
