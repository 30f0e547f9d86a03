/*
 * Shows the localized price of the product named in Product on this object's Text component. Awake
 * finds the PurchaseManager on the root object UnityIAP, subscribes SetPrice to its Initialized
 * event and shows the loading text. OnEnable, SetProduct and the Initialized event each call
 * SetPrice again. SetPrice shows "---" for an owned product and otherwise picks the matching
 * PurchaseManager price getter. If the store is not ready, the exception is caught and the loading
 * text stays.
 */
using System;
using System.Collections.Generic;
using Quest1.GUI;
using UnityEngine;
using UnityEngine.UI;

public class PurchasePriceSetter : MonoBehaviour
{
    public string Product;

    private static Dictionary<string,int> kf;

	void Awake()
	{
        // The leading slash makes Find match only a root object named UnityIAP. If no such object
        // exists, the next line throws.
        var pm = GameObject.Find("/UnityIAP");
        var purchaseManager = pm.GetComponent<PurchaseManager>();
        purchaseManager.Initialized += SetPrice;

	    GetComponent<Text>().text = LabelLocalization.GetPriceLoadingText();
	}

    /// <summary>
    /// OnEnable runs right after Awake, often before the store is initialized. That call then lands
    /// in the catch, and the Initialized subscription fills in the price later.
    /// </summary>
    void OnEnable()
    {
        SetPrice();
    }

    public void SetProduct(string product)
    {
        Product = product;
        SetPrice();
    }

	void SetPrice()
	{ 
        string result = LabelLocalization.GetPriceLoadingText();

			try
			{
				if (PurchaseManager.HasProduct(Product))
				{
					Debug.Log(string.Format("Purchasing get price: Already has '{0}'", Product));
					result = "---";
				}
				else
					{
					Debug.Log(string.Format("Purchasing get price: Try to get price '{0}'", Product));
					
					// For example, "noncons_character2" goes to GetPriceNonConsumable_character.
					// An id not listed here leaves the loading text in place.
					switch (Product)
					{
					case PurchaseManager.kProductIDNonConsumable_character1:
						result = PurchaseManager.GetPriceNonConsumable_character(Product);
						break;
					case PurchaseManager.kProductIDNonConsumable_character2:
						result = PurchaseManager.GetPriceNonConsumable_character(Product);
						break;
					case PurchaseManager.kProductIDNonConsumable_character3:
						result = PurchaseManager.GetPriceNonConsumable_character(Product);
						break;
					case PurchaseManager.kProductIDNonConsumable_character4:
						result = PurchaseManager.GetPriceNonConsumable_character(Product);
						break;
					case PurchaseManager.kProductIDConsumable_1jumpset:
						result = PurchaseManager.GetPriceConsumable_1jumpset();
						break;
					case PurchaseManager.kProductIDConsumable_2jumpset:
						result = PurchaseManager.GetPriceConsumable_2jumpset();
						break;
					case PurchaseManager.kProductIDNonConsumable_infinitejumps:
						result = PurchaseManager.GetPriceNonConsumable_infinitejumps();
						break;
					case PurchaseManager.kProductIDNonConsumable_noads:
						result = PurchaseManager.GetPriceNonConsumable_noads(Product);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Debug.Log(string.Format("Purchasing get price: Exception. '{0}'", ex.Message));
			}
			finally
			{
				Debug.Log(string.Format("Purchasing get price: Set price '{0}': {1}", Product, result));
				// The finally block writes the label in every case, so an exception still leaves
				// the loading text showing.
				GetComponent<Text>().text = result;
			} 
	}
}
