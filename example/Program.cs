// The host's part: builds the game's scenes in code on the stand-in engine, with blank placeholder
// art, plays them as a user would and prints what the scripts show. The scripts' own log goes to stderr.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Goes through the stub's AddComponent, which first adds any component that a RequireComponent
// attribute on T names, so companions such as a script's AudioSource can be read off it
// afterwards.
T Add<T>(GameObject gameObject) where T : Component => (T)gameObject.AddComponent(typeof(T));
TextMesh Text(string name) => Add<TextMesh>(new GameObject(name));
AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
// Searches the AudioSources on active objects for the first whose clip has this name, so each clip
// name used with it is made unique, as "click" and "right click" are; First throws when no such
// source exists.
AudioSource Source(string clip) => Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().First(s => s.clip?.name == clip);
// For a rotation about Y alone, y = sin(θ/2) and w = cos(θ/2), so twice their atan2 gives θ: a
// quarter turn has y = w ≈ 0.707, atan2 = π/4, and the result is 90 degrees. A tilt about another
// axis is not reflected in this number.
float Yaw(Transform transform) => 2 * MathF.Atan2(transform.rotation.y, transform.rotation.w) * 180 / MathF.PI;
// Only components whose GameObject is active and still in the scene are listed, so objects a
// script destroyed or deactivated drop out of the printout.
string Names(Type type) => string.Join(", ", Object.FindObjectsOfType(type).Select(o => o.name));
// Every GameObject holds exactly one Transform, so this counts the GameObjects named projectile in
// the whole scene, which is what the stub WeaponLauncher.Shoot makes on each shot.
int Projectiles() => Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "projectile");
// Steps in 0.5 s frames until the total reaches the asked time: Wait(5) runs ten frames, and a
// time that is no multiple of 0.5, say 0.7, still runs two frames, 1 s in all.
void Wait(float seconds)
{
    for (float waited = 0; waited < seconds; waited += 0.5f)
        Engine.Frame(0.5f);
}

Console.WriteLine("== 1. Main menu");
// The AudioSource is read back from the script's object, and its clip is set before Engine.Play so
// the scripts' Awake and Start already find it.
AudioSource music = Add<startSoundDontAwake>(new GameObject("music")).audio;
music.clip = Clip("menu music", 90);
GameObject playButton = new GameObject("play button");
Add<rotateMenuButton>(playButton);
GameObject soundButton = new GameObject("sound button");
// The Renderer goes on ahead of the script so the hover colour can be read from its material.
Renderer soundButtonColour = Add<Renderer>(soundButton);
optionSoundSelection sound = Add<optionSoundSelection>(soundButton);
sound.soundChoseText = Text("sound label");
sound.clickSoundClip = Clip("click", 0.2f);
sound.selectSoundClip = Clip("select", 1);
// Awakes and then Starts every script made so far; scripts added later wait for the next Play.
Engine.Play();
Console.WriteLine($"music playing: {music.isPlaying}, muted: {music.mute}; sound button shows {sound.soundChoseText.text}");
Wait(5);
Console.WriteLine($"play button after 5 s: turned {Yaw(playButton.transform):F1} degrees");
Wait(5);
Console.WriteLine($"play button after 10 s: turned {Yaw(playButton.transform):F1} degrees");
// Engine.Send calls the message on each script of the button, and a method returning an
// IEnumerator is started as a coroutine, which the following frames resume.
Engine.Send(soundButton, "OnMouseEnter");
Console.WriteLine($"hover: colour {soundButtonColour.material.color}, click sound playing: {Source("click").isPlaying}");
Engine.Send(soundButton, "OnMouseExit");
Console.WriteLine($"leave: colour {soundButtonColour.material.color}");
Engine.Send(soundButton, "OnMouseDown");
Console.WriteLine($"click: colour {soundButtonColour.material.color}, select sound playing: {Source("select").isPlaying}, shows {sound.soundChoseText.text}");
// The select clip is 1 s long, so two 0.5 s frames let a coroutine waiting up to that long run
// before the state is printed.
Wait(1);
// isSound is read as the int 1 or 0 through PlayerPrefx, and reads true as well when it was never
// saved.
Console.WriteLine($"select clip played: shows {sound.soundChoseText.text}, music muted: {music.mute}, isSound saved: {PlayerPrefx.GetBool("isSound", true)}");
// A second click with its own second of frames shows the state after two selections.
Engine.Send(soundButton, "OnMouseDown");
Wait(1);
Console.WriteLine($"clicked again: shows {sound.soundChoseText.text}, music muted: {music.mute}, isSound saved: {PlayerPrefx.GetBool("isSound", true)}");

Console.WriteLine("== 2. Level choice for War");
// NewScene destroys every object and drops pending coroutines but leaves PlayerPrefs as they are,
// so values saved here, such as WarBolumSayisi, are read again in the later sections.
Engine.NewScene();
sceneChooseMenuList levels = Add<sceneChooseMenuList>(new GameObject("level menu"));
levels.totalGameCount = 3;
levels.SelectGameName = "War";
levels.descItem = new[] { Text("line 1"), Text("line 2") };
// The third entry has one part for two text lines, so the printout shows what the script puts on
// the second line in that case.
levels.desc = new[] { "Village;Clear the houses", "Harbour;Sink the boats", "Mountain" };
levels.gameImage = new GameObject("level picture");
SpriteRenderer picture = Add<SpriteRenderer>(levels.gameImage);
levels.gameImageMaterial = new[] { new Sprite { name = "village" }, new Sprite { name = "harbour" }, new Sprite { name = "mountain" } };
levels._gameName = Text("mode name");
levels.gameCount = Text("page");
levels.menuCamera = Add<Camera>(new GameObject("menu camera"));
// The menu camera starts inactive; Camera.active is its GameObject's flag, so the MenuClick
// printout shows whether the click turns it on and the level camera off.
levels.menuCamera.active = false;
levels.myCamera = Add<Camera>(new GameObject("level camera"));
levels.blockGameObject = new GameObject("lock overlay");
// One entry per level, matching totalGameCount; StartClick's saved bolumSureSim and bolumPassItem
// are printed against them.
levels.bolumZaman = new[] { 120, 180, 240 };
levels.bolumTotalCheckCount = new[] { 3, 5, 8 };
// Five lock markers for three levels; the printout after Play names those still on active objects.
for (int level = 1; level <= 5; level++)
    Add<unLockLevel>(new GameObject("level_lock_" + level));
Engine.Play();
void Page(string step) => Console.WriteLine($"{step}: {levels._gameName.text} page {levels.gameCount.text}: "
    + $"{string.Join(" / ", levels.descItem.Select(line => line.text))}, picture {picture.sprite}, lock overlay {(levels.blockGameObject.active ? "shown" : "hidden")}");
Page("open");
Console.WriteLine($"lock markers left: {Names(typeof(unLockLevel))}");
// Three right clicks from the first of three pages go past the last one, so the printouts show
// what happens at that end.
for (int click = 1; click <= 3; click++)
{
    levels.RightClick();
    Page("right");
}
levels.LeftClick();
Page("left");
levels.MenuClick();
Console.WriteLine($"menu: level camera active: {levels.myCamera.active}, menu camera active: {levels.menuCamera.active}");
levels.StartClick();
// The stub PlayerPrefs gives the default, 0 or empty, for a key that is unset or holds a value of
// another type, so a key read with the wrong getter prints as the default.
Console.WriteLine($"start saved: bolumSureSim {PlayerPrefs.GetInt("bolumSureSim")}, bolumPassItem {PlayerPrefs.GetInt("bolumPassItem")}, "
    + $"WarBolumSayisi {PlayerPrefs.GetInt("WarBolumSayisi")}, chooseLevelName {PlayerPrefs.GetString("chooseLevelName")}, "
    + $"chooseLevelFO {PlayerPrefs.GetFloat("chooseLevelFO")}, chooseLevelFI {PlayerPrefs.GetFloat("chooseLevelFI")}, chooseLevel {PlayerPrefs.GetInt("chooseLevel")}");

Console.WriteLine("== 3. Hangar");
Engine.NewScene();
// 500 gold at the start: the Gunship at 300 can be bought, leaving 200, and the Heavy at 800 then
// cannot, as HangarTests expects for the same prices.
PlayerPrefs.SetInt("goldCount", 500);
GameObject hangar = new GameObject("hangar");
workshopKontrol shop = Add<workshopKontrol>(hangar);
shop._camera = Add<Camera>(new GameObject("hangar camera"));
shop.menuCamera = Add<Camera>(new GameObject("menu camera"));
shop.menuCamera.active = false;
shop.helicopter = new[] { new GameObject("scout"), new GameObject("gunship"), new GameObject("heavy") };
shop.helicopterName = new[] { "Scout", "Gunship", "Heavy" };
shop.helicopterHealth = new[] { "100", "150", "250" };
shop.helicopterArmor = new[] { "10", "30", "60" };
shop.helicopterPrice = new[] { "0", "300", "800" };
shop.helicopterSpeed = new[] { "90", "70", "50" };
// Nine text slots read by Hangar: 0 name, 1 health, 2 armor, 3 price, 4 speed, 5 page, 6 the buy
// or select label, and 7 and 8 the two messages, hidden here and shown by the script.
shop.helicopterDesc = Enumerable.Range(0, 9).Select(slot => Text("slot " + slot)).ToArray();
shop.helicopterDesc[7].text = "Not enough gold";
shop.helicopterDesc[8].text = "Bought";
shop.helicopterDesc[7].active = shop.helicopterDesc[8].active = false;
shop.sethelicopterStartPoint = new GameObject("start point");
// Each hangar button forwards to the hangar object, and isRight and isBuySelect pick its role:
// right (true, false), left (false, false) or buy (false, true). Its clip names carry the button
// name so Source can tell the buttons apart.
workshopRightLeftControl HangarButton(string name, bool isRight, bool isBuySelect)
{
    GameObject button = new GameObject(name);
    Add<Renderer>(button);
    workshopRightLeftControl control = Add<workshopRightLeftControl>(button);
    control.menuObject = hangar;
    control.isRight = isRight;
    control.isBuySelect = isBuySelect;
    control.clickSoundClip = Clip(name + " click", 0.2f);
    control.selectSoundClip = Clip(name + " select", 0.5f);
    return control;
}
workshopRightLeftControl right = HangarButton("right", true, false), left = HangarButton("left", false, false), buy = HangarButton("buy", false, true);
Engine.Play();
// Only the message slots whose objects are active are printed.
void Hangar(string step) => Console.WriteLine($"{step}: {shop.helicopterDesc[5].text} {shop.helicopterDesc[0].text}, health {shop.helicopterDesc[1].text}, "
    + $"armor {shop.helicopterDesc[2].text}, price {shop.helicopterDesc[3].text}, speed {shop.helicopterDesc[4].text} [{shop.helicopterDesc[6].text}]; "
    + $"gold {PlayerPrefs.GetInt("goldCount")}; message: {string.Join(", ", shop.helicopterDesc.Skip(7).Where(slot => slot.active).Select(slot => slot.text))}");
Hangar("open");
// Colour and click sound are printed while the button is hovered; after the leave, the click moves
// the hangar to the next helicopter.
Engine.Send(right.gameObject, "OnMouseEnter");
Console.WriteLine($"hover right: colour {right.renderer.material.color}, click sound playing: {Source("right click").isPlaying}");
Engine.Send(right.gameObject, "OnMouseExit");
Engine.Send(right.gameObject, "OnMouseDown");
Hangar("right");
Engine.Send(buy.gameObject, "OnMouseDown");
Hangar("buy");
// Two seconds of frames, then the messages are printed again to show whether they have been
// hidden.
Wait(2);
Hangar("2 s later");
Engine.Send(right.gameObject, "OnMouseDown");
Engine.Send(buy.gameObject, "OnMouseDown");
Hangar("right, buy");
Wait(2);
Hangar("2 s later");
// Back to the Gunship, now owned, so the buy button selects it; HangarTests expects the stored
// selection to be 2 and the cameras to switch a second later.
Engine.Send(left.gameObject, "OnMouseDown");
Engine.Send(buy.gameObject, "OnMouseDown");
Hangar("left, select");
Wait(1);
Console.WriteLine($"1 s later: selected {PlayerPrefs.GetInt("selectedHelicopterCount")}, hangar camera active: {shop._camera.active}, menu camera active: {shop.menuCamera.active}");

// WarBolumSayisi here is the level that StartClick saved in the level menu, and it decides which
// crates stay.
Console.WriteLine($"== 4. War level {PlayerPrefs.GetInt("WarBolumSayisi")}");
Engine.NewScene();
GameObject character = new GameObject("character") { tag = "character" };
EnemyAI enemy = Add<EnemyAI>(new GameObject("enemy"));
enemy.isSoldier = true;
enemy.solderGameObject = new GameObject("soldier");
aienemy soldier = Add<aienemy>(enemy.solderGameObject);
enemy.gun = new GameObject("gun");
Add<WeaponLauncher>(enemy.gun);
GameObject tank = new GameObject("tank");
mermiAtanTank tankScript = Add<mermiAtanTank>(tank);
// All three weapon slots get a launcher and both flags are set, unlike the test's tank, which sets
// only isRocket and sees its third weapon fire nothing.
tankScript.weapon = new[] { new GameObject("mini rocket"), new GameObject("rocket"), new GameObject("napalm") };
tankScript.weapon.ToList().ForEach(weapon => Add<WeaponLauncher>(weapon));
tankScript.isRocket = tankScript.isNaparm = true;
Light wink = Add<Light>(new GameObject("wink light"));
Add<flashLightWink>(wink.gameObject);
Light flashing = Add<Light>(new GameObject("flashing light"));
Add<lightFlashing>(flashing.gameObject);
// One crate per level from 0 to 2, each listing only that level; the printout after Play names
// those left.
for (int level = 0; level < 3; level++)
    Add<lifeObje>(new GameObject("crate for level " + level)).isLifeLevel = new[] { level };
Engine.Play();
Console.WriteLine($"objects kept: {Names(typeof(lifeObje))}");
// The enemy stays at the origin while the character moves along the diagonal, at about 424, 141,
// 57 and again 424 units; a turn about Y toward that diagonal reads 45 degrees.
foreach (float distance in new[] { 300f, 100f, 40f, 300f })
{
    character.transform.position = new Vector3(distance, 0, distance);
    Engine.Frame(0.5f);
    Console.WriteLine($"character {Vector3.Distance(character.transform.position, enemy.transform.position):F0} away: soldier waiting {soldier.isWaiting}, "
        + $"shooting {soldier.isShoting}, turned {Yaw(enemy.solderGameObject.transform):F1} degrees; projectiles {Projectiles()}");
}
// The collision names the character's object, tagged character, which LevelTests shows makes the
// tank fire at once.
Engine.Send(tank, "OnCollisionEnter", new Collision { gameObject = character });
Engine.Frame(0.5f);
Console.WriteLine($"character touches the tank: projectiles {Projectiles()}");
string winkLine = string.Empty, flashingLine = string.Empty;
// 48 frames of 0.25 s span 12 s; each mark records whether the light is enabled after its frame,
// so four marks make one second.
for (int frame = 0; frame < 48; frame++)
{
    Engine.Frame(0.25f);
    winkLine += wink.enabled ? '*' : '.';
    flashingLine += flashing.enabled ? '*' : '.';
}
Console.WriteLine($"next 12 s, a mark each 0.25 s: wink light {winkLine}, flashing light {flashingLine}; projectiles {Projectiles()}");
