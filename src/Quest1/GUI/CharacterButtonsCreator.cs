/*
 * Builds a horizontal carousel with one button per character entry, each holding a preview model
 * with its camera and CharacterMotions disabled. Swipes and the Prev/Next handlers change
 * CurrentCharacter, UpdateListButtons refreshes the arrows, buy panel and select button, and
 * Update eases the row toward that index. Once the purchase manager is initialized, store
 * ownership is copied into character availability.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Quest1.Character;
using Quest1.GUI;
using System;

namespace Quest1.GUI
{
    public class CharacterButtonsCreator: MonoBehaviour
    {
        public GameObject CharacterButtonPrefab;
        public GameObject PrevBtn;
        public GameObject NextBtn;
        public GameObject BuyPanel;
        public GameObject StarsText;
        public GameObject StarsIcon;
        public GameObject StarsSeparator;
        public GameObject PriceText;
        public GameObject PriceButton;
        public GameObject SelectButton;
		public GameObject BuyRibbonPanel;
		
		/// <summary>
		/// An index into GetAllCharactersData, not an id; Start sets it to the entry whose id
		/// matches the current character.
		/// </summary>
		public int CurrentCharacter;
		protected Vector3 initPosition;
		private float prevSwipeHandle;
		
		/// <summary>
		/// coef scales this row and width spaces its buttons locally, so one index step moves the
		/// row by width*coef, which is 0.9*0.7 = 0.63 by default.
		/// </summary>
		public float coef = 0.7f;
		public float width = 0.9f;
		public float coefStar = 0.7f;

		/// <summary>
		/// Entries 3 to 6 of the list pair with ids "4" to "7". Owned ones are marked available,
		/// and the scene reloads only when one of them was not yet available, so the carousel is
		/// rebuilt.
		/// </summary>
		void CheckCharacterPurchase()
		{
			try{
				List<CharacterManager.CharacterData> charData = ResourceManagerBehaviour.characterManager.GetAllCharactersData();
				bool needReload = false;
				if(AssetManager.HasCharacter1()) 
				{		
					if(charData[3].IsAvailable != true)
					{
						needReload = true;
					}
					ResourceManagerBehaviour.characterManager.SetCharacterAvailable("4");
				}
				if(AssetManager.HasCharacter2()) 
				{
					if(charData[4].IsAvailable != true)
					{
						needReload = true;
					}
					ResourceManagerBehaviour.characterManager.SetCharacterAvailable("5");
				}
				if(AssetManager.HasCharacter3()) 
				{	
					if(charData[5].IsAvailable != true)
					{
						needReload = true;
					}
					ResourceManagerBehaviour.characterManager.SetCharacterAvailable("6");
				}
				if(AssetManager.HasCharacter4()) 
				{	
					if(charData[6].IsAvailable != true)
					{
						needReload = true;
					}
					ResourceManagerBehaviour.characterManager.SetCharacterAvailable("7");
				}
				if(needReload) 
				{
					Application.LoadLevel("SelectCharacterScene");
				}
			}
			catch
			{}
		}

        void Start()
        {
			GameObject unityIAP = GameObject.Find("/UnityIAP");
			var purchaseManager = unityIAP.GetComponent<PurchaseManager>();
			PurchaseManager.IsCharacterScene = true;
			// Runs the check now if initialization already finished, and also subscribes for it,
			// so it runs whichever happens first.
			if(purchaseManager.IsInitialized() == true)
			{
				CheckCharacterPurchase();
			}
			purchaseManager.Initialized += CheckCharacterPurchase;
			
			List<CharacterManager.CharacterData> charData = ResourceManagerBehaviour.characterManager.GetAllCharactersData();
			// Set before layout, so child local positions are in units scaled by coef.
			transform.localScale = new Vector3(coef, coef, coef);
			int count = charData.Count;
			for(int i = 0; i < count; i++) 
			{
				var g = Instantiate(CharacterButtonPrefab) as GameObject;				
				if(charData[i].Id.Equals (ResourceManagerBehaviour.characterManager.GetCurrentCharacterID()))
				{
					CurrentCharacter = i;
				}
				if(g != null) 
				{
					g.transform.parent = transform;
					// Entry i sits at i*width in local x, for example 1.8 for i = 2.
					g.transform.localPosition = new Vector3((i) * width, -0.15f, -0.5f); 
					g.transform.localScale = new Vector3(1,1,1);
					var button = g.GetComponent<CharacterSelectionBoxButton>();
					if(button != null)
					{
						button.CharacterID = charData[i].Id;
					}
                    string path = charData[i].GetValue<string>("prefab", null);
                    var c = Instantiate(Resources.Load<GameObject>(path)) as GameObject;
                    if (c != null)
                    {
                        c.transform.parent = g.transform;
                        c.transform.localPosition = i < 3 ? new Vector3(0, -0.05f, 0.1f) : new Vector3(0, 0, 0);
                        c.transform.localScale = new Vector3(1, 1, 1);
                        c.transform.eulerAngles = new Vector3(0, 180, 0);
                        var cam = c.transform.GetComponentInChildren<Camera>();
                        if (cam != null)
                        {
                            // Previews neither render their own camera view nor run their motion
                            // logic.
                            cam.enabled = false;
                        }
                        var moves = c.transform.GetComponentInChildren<CharacterMotions>();
                        if (moves != null)
                        {
                            moves.enabled = false;
                        }
                    }
                    
                }
			}
			initPosition = transform.localPosition;
			// Shifts the row so the current entry lands at the starting position: index 2 gives an
			// offset of 2*0.9*0.7 = 1.26.
			transform.localPosition = initPosition - new Vector3(CurrentCharacter*width*coef, 0, 0);
			
			// Removed in OnDestroy so swipes do not reach a destroyed carousel.
			CommonEvents.GameSwipe += HandleGameSwipe;
			
			UpdateListButtons();
        }
		
		void OnDestroy()
		{
			CommonEvents.GameSwipe -= HandleGameSwipe;
		}
		
		void Update()
		{
			// Closes 30 percent of the remaining gap each frame, easing out: a 0.63 gap becomes
			// 0.441, then about 0.309.
			if(transform.localPosition.x != initPosition.x - CurrentCharacter*width*coef) 
			{
				transform.localPosition -= new Vector3(0.3f*(transform.localPosition.x - (initPosition.x - CurrentCharacter*width*coef)), 0, 0);
			}
		}
		
		private void HandleGameSwipe (CommonEvents.SwipeType obj)
		{
			// Swipes within 0.3 seconds of the last handled one are dropped; a right swipe goes to
			// the previous entry, a left swipe to the next.
			if(Time.timeSinceLevelLoad - prevSwipeHandle > 0.3f) 
			{
				if(obj == CommonEvents.SwipeType.Right)
				{
					PrevChapter();
				}
				else if(obj == CommonEvents.SwipeType.Left)
				{
					NextChapter();
				}
				prevSwipeHandle = Time.timeSinceLevelLoad;
			}
		}
		
		public void NextChapter()
		{
			var charData = ResourceManagerBehaviour.characterManager.GetAllCharactersData();
			// Stops at the last entry, and the buttons refresh only when the index actually
			// changes.
			if(CurrentCharacter < charData.Count - 1)
			{
				CurrentCharacter++;
				UpdateListButtons();
			}
		}
		
		public void PrevChapter()
		{
			if(CurrentCharacter >= 1)
			{
				CurrentCharacter--;
				UpdateListButtons();
			}
		}

		protected void UpdateListButtons()
		{
			var charData = ResourceManagerBehaviour.characterManager.GetAllCharactersData();
			
			Button button = PrevBtn.GetComponent<Button>();
			if(button) 
			{
				button.interactable = (CurrentCharacter > 0);
			}
			button = NextBtn.GetComponent<Button>();
			if(button) 
			{
				button.interactable = (CurrentCharacter < charData.Count - 1);
			}
			var chData = charData[CurrentCharacter];
			bool isAvailable = chData.IsAvailable;
			if(isAvailable) 
			{
				BuyPanel.SetActive(false);
				SelectButton.GetComponent<Button>().interactable = true;
			} 
			else 
			{
				BuyPanel.SetActive(true);
				SelectButton.GetComponent<Button>().interactable = false;
				var productId = chData.GetValue<string>("purchase_id", string.Empty);
				PriceButton.SetActive(true);
				// Under 1000 the star cost is shown; at 1000 or more the star text, icon and
				// separator are hidden.
				if(chData.Cost < 1000) 
				{
					StarsText.SetActive(true);
					StarsIcon.SetActive(true);
					StarsSeparator.SetActive(true);
				}
				else 
				{
					StarsText.SetActive(false);
					StarsIcon.SetActive(false);
					StarsSeparator.SetActive(false);
				}
				StarsText.GetComponent<Text>().text = chData.Cost.ToString();
				// The purchase_id, which is empty when missing, feeds both the price label and the
				// reward-video button.
				PriceText.GetComponent<PurchasePriceSetter>().SetProduct(productId);
				PriceButton.GetComponent<GetByRewardVideo>().ProductId = productId;
			}
		}
		
		public void SetCurrentCharacter()
		{
			var charData = ResourceManagerBehaviour.characterManager.GetAllCharactersData();
			// Out-of-range indexes leave the current character unchanged.
			if(CurrentCharacter >= 0 && CurrentCharacter < charData.Count)
			{
				ResourceManagerBehaviour.characterManager.SetCurrentCharacterID(charData[CurrentCharacter].Id);
			}
		}
		
    }
}
