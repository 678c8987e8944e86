/*
 * Shows the chosen ship's texture in a RawImage, keeping the choice under the PlayerPrefs key
 * shipNumber, read back on Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class showShip : MonoBehaviour
{
   public GameObject ShipDisplay;
   public List<Texture> ships;
   
   public int selectedShip;
   void Start()
   {
      selectedShip = PlayerPrefs.GetInt("shipNumber");
   }

   public void setSelection(int selection)
   {
      selectedShip = selection;
      PlayerPrefs.SetInt("shipNumber",selection);
   }

   // Update is called once per frame
   void Update()
   {
      // Reassigned every frame, so the display follows setSelection at once; selectedShip must
      // index into ships.
      ShipDisplay.GetComponent<RawImage>().texture = ships[selectedShip];
   }
}
