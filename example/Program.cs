using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: the engine stand-in loads the menu, ship 1 is chosen and the game started as the
// menu's buttons would, then a short session is played and the HUD printed once a second.
Scenes.Register();
SceneManager.LoadScene(0);
Host.Frame();
GameObject.Find("showShip").GetComponent<showShip>().setSelection(1);
GameObject.Find("startButton").GetComponent<setSelectedShip>().LoadButton(1);
Text loading = GameObject.Find("loadingText").GetComponent<Text>();
string shown = "";
while (SceneManager.GetActiveScene().buildIndex != 1)
{
    Host.Frame();
    if (loading != null && loading.text != shown) Console.WriteLine(shown = loading.text);
}

Host.Run(0.5f);
Input.MovePointer(Screen.width * 0.7f, Screen.height / 2);
Input.Press();
for (int second = 1; second <= 5; second++)
{
    if (second == 3) Input.PressKey(KeyCode.D);
    Host.Run(1);
    Console.WriteLine($"{second}s  {Shown("treasureManagment")}  travelled {Shown("travelText")}  {Shown("instructionsText")}  health {GameObject.Find("healthBar").GetComponent<Slider>().value}");
}
Input.Release();
Application.Quit();

static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;
