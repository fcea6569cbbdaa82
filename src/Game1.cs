/*
 * Game1 runs the whole game as a state machine keyed by the gameState string. LoadContent builds
 * every texture, menu, board piece, meter and sound once. Each Update passes keyboard and gamepad
 * state to updateGame, which dispatches on the state and then keeps that input as the previous
 * frame's so pressed() can detect presses. startList resumes a level list from its XML save file,
 * and startLevel rebuilds the list and resets the board, grids, timer and meters. Each frame,
 * playLevel steers input to the board or the side panel, runs the grid of the level's type and any
 * tutorial boxes, then either advances and saves on a win or ends on an empty timer; Draw follows
 * the same states.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PixelMix
{
    /// <summary>
    /// The game: loads the content, runs the menus and the level lists, and joins the board, the
    /// side panel, the timer and the mode grids in each frame of play.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont spriteFont;

        // The music now playing, and the index into the current level list
        public SoundEffectInstance currentSong;
        /// <summary>
        /// Index of the level being played; startList may load it from a save, and it equals
        /// currentLevels.Count once the last level is won, which the Game Over state uses to tell a
        /// beaten list from a lost level.
        /// </summary>
        public int levelCounter = 0;

        /// <summary>
        /// The previous states are written only at the end of updateGame, so within one frame
        /// pressed() compares this frame's input with the last frame's.
        /// </summary>
        KeyboardState keyAction, previousKeyAction;
        GamePadState controller, previousController;

        // "Controller Check", "Menu", "Playing", "Between Levels" or "Game Over"
        internal string gameState = "Controller Check";
        /// <summary>
        /// While true, playMusic does nothing; the option menu's button toggles it.
        /// </summary>
        internal bool mute = false;
        /// <summary>
        /// Toggled during play with P or Start; openMenu and startLevel clear it.
        /// </summary>
        internal bool paused = false;
        /// <summary>
        /// Tab or the right shoulder flips it; it decides whether the board cursor or the side
        /// panel gets input, and which cursor is drawn.
        /// </summary>
        bool boardFocus = true;

        // Menus
        internal Menu currentMenu, titleMenu, campaignMenu, optionMenu, controlsMenu;
        internal Menu pictureTutorialMenu, actionTutorialMenu, frenzyTutorialMenu;
        Cursor menuCursor;
        Texture2D[] titlePageImages;
        /// <summary>
        /// Fourteen animated title sprites passed to Menu.drawMenu along with titlePageImages.
        /// </summary>
        SpriteObject[] titlePageObjects;
        Texture2D soundOnImage, soundOffImage;

        // Red, red selected, blue, blue selected, yellow, yellow selected, orange, purple, green, brown
        Texture2D[] blockImages;
        /// <summary>
        /// Dim and lit images in alternating pairs, passed to the side panel's draw.
        /// </summary>
        Texture2D[] numberImages;
        /// <summary>
        /// The first three, the mode icons, are also used as campaign buttons and title images; the
        /// fourth goes only to the side panel.
        /// </summary>
        Texture2D[] modeIcons;
        Texture2D background, timerImage, tutorialBoxImage;

        // Play
        internal GameBoard gameBoard;
        internal Cursor cursor, panelCursor;
        internal SidePanel sidePanel;
        internal PlayerInfo playerInfo;
        internal Timer timer;
        internal SpriteObject laser, gameOverBox;
        internal PictureGrid pictureGrid;
        internal ActionGrid actionGrid;
        internal FrenzyGrid frenzyGrid;
        /// <summary>
        /// Seven meters, one per colour in the order of meterImages; startLevel sets every width to
        /// zero.
        /// </summary>
        internal List<BlockMeter> blockMeters = new List<BlockMeter>();
        /// <summary>
        /// Rebuilt by startLevel from createLevels, so changes made to a level during a try do not
        /// last.
        /// </summary>
        internal List<Level> currentLevels = new List<Level>();
        /// <summary>
        /// Names the list being played and, through savePath, its save file, so it has to be set
        /// before any save is read or written.
        /// </summary>
        string currentListName;
        /// <summary>
        /// The block mixed this frame, or null; playLevel clears it at the start of every frame,
        /// and the grids only react when it is set.
        /// </summary>
        ColorBlock createdBlock;

        // Sound
        internal AudioManager titleMusic, gameMusic, selectSound, deselectSound, powerSound;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // The 1024 by 768 back buffer matches the full-screen rectangles used by the menus and
            // the play background.
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteFont = Content.Load<SpriteFont>("Images/Arial");

            // The order is relied on everywhere by index: 0, 2 and 4 are red, blue and yellow, 1,
            // 3 and 5 their selected images, then orange at 6, purple at 7, green at 8 and brown
            // at 9.
            blockImages = new Texture2D[] { load("red"), load("redSelected"), load("blue"), load("blueSelected"), load("yellow"),
                load("yellowSelected"), load("orange"), load("purple"), load("green"), load("brown") };
            numberImages = new Texture2D[] { load("dim"), load("lit"), load("dim"), load("lit"), load("dim"), load("lit") };
            modeIcons = new Texture2D[] { load("pictureIcon"), load("actionIcon"), load("frenzyIcon"), load("freezeIcon") };
            background = load("background");
            timerImage = load("timer");
            tutorialBoxImage = load("tutorialBox");
            soundOnImage = load("soundOnButton");
            soundOffImage = load("soundOffButton");

            // Menus: the title's buttons sit side by side in the sub-menu bar, the others one above another
            titlePageImages = new Texture2D[] { load("logo"), load("titleBar"), load("decor"), load("figure"), load("subMenu"), load("menuPanel"),
                modeIcons[0], modeIcons[1], modeIcons[2], load("titleBar"), load("controller") };
            // Slots 0 to 6 hold blocks, 7 to 12 letters and 13 the rotating piece.
            titlePageObjects = new SpriteObject[14];
            // (i % 3) * 2 cycles through 0, 2 and 4, so i from 0 to 6 gives red, blue, yellow,
            // red, blue, yellow, red, all starting at the same rectangle.
            for (int i = 0; i < 7; i++)
                titlePageObjects[i] = new SpriteObject(new Rectangle(180, 110, 40, 40), blockImages[(i % 3) * 2]);
            // Six letters in a row 55 pixels apart: x runs 600, 655, 710, 765, 820, 875.
            for (int i = 7; i < 13; i++)
                titlePageObjects[i] = new SpriteObject(new Rectangle(600 + 55 * (i - 7), 520, 45, 60), load("letter"));
            titlePageObjects[13] = new SpriteObject(new Rectangle(300, 330, 64, 64), load("rotatingPiece"));

            Texture2D titleScreen = load("titleScreen");
            // The button order campaign, options, controls matches the menu array that updateMenu
            // indexes with buttonCounter.
            titleMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, new List<Button> { new Button(new Rectangle(150, 700, 160, 50), load("campaignButton")),
                new Button(new Rectangle(430, 700, 160, 50), load("optionsButton")), new Button(new Rectangle(710, 700, 160, 50), load("controlsButton")) }, "Title Screen");
            // Button 0 starts the "Tutorial" list; buttons 1 to 3 open the picture, action and
            // frenzy tutorial menus.
            campaignMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, new List<Button> { new Button(new Rectangle(420, 180, 180, 60), load("tutorialButton")),
                new Button(new Rectangle(420, 290, 180, 60), modeIcons[0]), new Button(new Rectangle(420, 400, 180, 60), modeIcons[1]),
                new Button(new Rectangle(420, 510, 180, 60), modeIcons[2]) }, "Campaign Screen");
            // Its one button changes image between sound on and sound off whenever mute is
            // toggled.
            optionMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, new List<Button> { new Button(new Rectangle(420, 350, 180, 60), soundOnImage) }, "Option Screen");
            // Menus built without buttons: updateMenu skips button handling for them and Draw
            // hides the menu cursor.
            controlsMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, "Main Controls");
            pictureTutorialMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, "Picture Mode Tutorial");
            actionTutorialMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, "Action Mode Tutorial");
            frenzyTutorialMenu = new Menu(new Rectangle(0, 0, 1024, 768), titleScreen, "Frenzy Mode Tutorial");
            menuCursor = new Cursor(new Rectangle(0, 0, 30, 30), load("menuCursor"));
            currentMenu = titleMenu;

            // Play
            gameBoard = new GameBoard(new Rectangle(590, 198, 315, 462), load("board"));
            // The board cursor starts 3 pixels inside the board's corner on its top-left cell;
            // startLevel puts it back at this exact rectangle.
            cursor = new Cursor(new Rectangle(593, 201, 49, 48), load("cursor"));
            // Starts at the origin; only sidePanel.updateCursor receives it during play.
            panelCursor = new Cursor(new Rectangle(0, 0, 49, 48), load("cursor"));
            sidePanel = new SidePanel(new Rectangle(420, 50, 160, 660), load("sidePanel"));
            // Replaced by startList at the start of every list, so points restart unless a save
            // supplies them.
            playerInfo = new PlayerInfo(new Vector2(20, 15));
            laser = new SpriteObject(new Rectangle(20, 290, 380, 8), load("laser"));
            gameOverBox = new SpriteObject(new Rectangle(320, 250, 440, 120), load("gameOverBox"));
            // All three grids share the top-left point (20, 80); playLevel and drawLevel use only
            // the one that matches the level's type.
            pictureGrid = new PictureGrid(new Rectangle(20, 80, 241, 145), load("grid"));
            actionGrid = new ActionGrid(new Rectangle(20, 80, 380, 500), load("grid"));
            frenzyGrid = new FrenzyGrid(new Rectangle(20, 80, 240, 240), load("grid"));
            // The meter colours, in order: red, blue, yellow, green, orange, purple, brown.
            Texture2D[] meterImages = { blockImages[0], blockImages[2], blockImages[4], blockImages[8], blockImages[6], blockImages[7], blockImages[9] };
            for (int i = 0; i < 7; i++)
                blockMeters.Add(new BlockMeter(new Rectangle(20, 250 + 20 * i, 0, 16), meterImages[i]));

            titleMusic = new AudioManager(Content.Load<SoundEffect>("Sounds/titleMusic"));
            gameMusic = new AudioManager(Content.Load<SoundEffect>("Sounds/gameMusic"));
            selectSound = new AudioManager(Content.Load<SoundEffect>("Sounds/select"));
            deselectSound = new AudioManager(Content.Load<SoundEffect>("Sounds/deselect"));
            powerSound = new AudioManager(Content.Load<SoundEffect>("Sounds/power"));
            // Until playMusic runs, the title music's instance counts as the current song, so
            // muting in the options always has an instance to stop.
            currentSong = titleMusic.myInstance;
        }

        Texture2D load(string name)
        {
            // Every texture comes from the Content "Images" folder, so load("red") reads
            // "Images/red".
            return Content.Load<Texture2D>("Images/" + name);
        }

        /// <summary>
        /// True on the frame the key or the button goes down.
        /// </summary>
        bool pressed(Keys key, Buttons button)
        {
            // True only when the key or the button is down now and was up the frame before;
            // holding it down gives one true frame.
            return (keyAction.IsKeyDown(key) && previousKeyAction.IsKeyUp(key)) || (controller.IsButtonDown(button) && previousController.IsButtonUp(button));
        }

        protected override void Update(GameTime gameTime)
        {
            updateGame(gameTime, Keyboard.GetState(), GamePad.GetState(PlayerIndex.One));
            base.Update(gameTime);
        }

        /// <summary>
        /// One frame with the given input.
        /// </summary>
        internal void updateGame(GameTime gameTime, KeyboardState keys, GamePadState pad)
        {
            keyAction = keys;
            controller = pad;
            updateState(gameTime);
            previousKeyAction = keyAction;
            previousController = controller;
        }

        void updateState(GameTime gameTime)
        {
            // The controller check and the menus both keep the title music going.
            if (gameState == "Controller Check" || gameState == "Menu")
            {
                playMusic(titleMusic, gameTime);
                if (gameState == "Controller Check")
                {
                    if (pressed(Keys.Enter, Buttons.A))
                        openMenu(titleMenu);
                }
                else
                    updateMenu();
            }
            else if (gameState == "Playing")
            {
                // Escape is checked before pause, so it leaves a paused level too; while paused,
                // neither the music call nor playLevel runs, so the timer and board stay still.
                if (pressed(Keys.Escape, Buttons.Back))
                    openMenu(titleMenu);
                else if (pressed(Keys.P, Buttons.Start))
                {
                    paused = !paused;
                    // The AudioManager static calls pause and resume the current song along with
                    // the game.
                    if (paused)
                        AudioManager.pauseCurrentSong();
                    else
                        AudioManager.unpauseCurrentSong();
                }
                else if (!paused)
                {
                    playMusic(gameMusic, gameTime);
                    playLevel(gameTime);
                }
            }
            else if (gameState == "Between Levels")
            {
                playMusic(gameMusic, gameTime);
                // levelCounter was already advanced when the level was won, so this starts the
                // next level in the list.
                if (pressed(Keys.Enter, Buttons.Y))
                    startLevel(false);
            }
            else if (gameState == "Game Over")
            {
                // Past the last index the list is beaten; otherwise the level was lost
                if (levelCounter == currentLevels.Count)
                {
                    // A beaten list goes back to the title with Enter or A; a lost level restarts
                    // at the same index with Enter or Start, passing retry as true.
                    if (pressed(Keys.Enter, Buttons.A))
                        openMenu(titleMenu);
                }
                else if (pressed(Keys.Enter, Buttons.Start))
                    startLevel(true);
            }
        }

        void playMusic(AudioManager song, GameTime gameTime)
        {
            if (!mute)
            {
                song.playMusic(1f, true, gameTime);
                // currentSong follows the last music that was played, so later pause, resume and
                // stop calls act on the right instance.
                currentSong = song.myInstance;
            }
        }

        void openMenu(Menu menu)
        {
            currentMenu = menu;
            // Both the menu and the cursor go back to the first button, so the highlight and the
            // chosen index agree when a menu opens.
            currentMenu.buttonCounter = 0;
            menuCursor.buttonCounter = 0;
            paused = false;
            // Leaving a level this way writes no save; only a won level writes one.
            gameState = "Menu";
        }

        void updateMenu()
        {
            // Only the title's buttons run side by side
            bool vertical = currentMenu != titleMenu;

            // Menus with no buttons still read Enter, Escape and B below.
            if (currentMenu.myButtons.Count != 0)
            {
                // The menu moves its buttonCounter and the cursor moves beside the chosen button,
                // both from the same frame's input.
                currentMenu.checkButtonPress(vertical, keyAction, previousKeyAction, controller, previousController);
                menuCursor.menuMove(currentMenu.myButtons, keyAction, previousKeyAction, controller, previousController, false, vertical);
            }

            if (pressed(Keys.Enter, Buttons.A))
            {
                if (currentMenu == titleMenu)
                    openMenu(new Menu[] { campaignMenu, optionMenu, controlsMenu }[currentMenu.buttonCounter]);
                else if (currentMenu == campaignMenu)
                {
                    if (currentMenu.buttonCounter == 0)
                        startList("Tutorial");
                    else
                        openMenu(new Menu[] { pictureTutorialMenu, actionTutorialMenu, frenzyTutorialMenu }[currentMenu.buttonCounter - 1]);
                }
                else if (currentMenu == optionMenu)
                {
                    mute = !mute;
                    // When mute is turned on the playing song stops at once; when it is turned off
                    // nothing plays until the next playMusic call starts it again.
                    optionMenu.myButtons[0].accessImage = mute ? soundOffImage : soundOnImage;
                    if (mute)
                        currentSong.Stop();
                }
                else if (currentMenu == pictureTutorialMenu)
                    startList("Picture Mode");
                else if (currentMenu == actionTutorialMenu)
                    startList("Action Mode");
                else if (currentMenu == frenzyTutorialMenu)
                    startList("Frenzy Mode");
            }
            else if (currentMenu == titleMenu)
            {
                // On the title screen, Escape or Back quits; on the other menus, Escape or B goes
                // back.
                if (pressed(Keys.Escape, Buttons.Back))
                    Exit();
            }
            else if (pressed(Keys.Escape, Buttons.B))
            {
                // The tutorial menus go back to the campaign menu; the options and controls menus
                // go back to the title.
                if (currentMenu == pictureTutorialMenu || currentMenu == actionTutorialMenu || currentMenu == frenzyTutorialMenu)
                    openMenu(campaignMenu);
                else
                    openMenu(titleMenu);
            }
        }

        internal string savePath()
        {
            // One save per list, beside the application, named after the list: the "Picture Mode"
            // list saves to "Picture Mode.sav".
            return Path.Combine(AppContext.BaseDirectory, currentListName + ".sav");
        }

        /// <summary>
        /// Starts a level list, where its saved game left off if there is one.
        /// </summary>
        internal void startList(string name)
        {
            currentListName = name;
            levelCounter = 0;
            // A fresh PlayerInfo starts at zero points, so adding the saved score brings back
            // exactly that total.
            playerInfo = new PlayerInfo(new Vector2(20, 15));

            if (File.Exists(savePath()))
            {
                using (FileStream stream = File.OpenRead(savePath()))
                {
                    SaveGameData data = (SaveGameData)new XmlSerializer(typeof(SaveGameData)).Deserialize(stream);
                    // The save holds the index of the next level to play, which startLevel uses
                    // directly.
                    levelCounter = data.Level;
                    playerInfo.changePoints(data.Score);
                }
            }
            startLevel(false);
        }

        /// <summary>
        /// Starts the current level afresh: the list is built again, so no level keeps what an
        /// earlier try changed.
        /// </summary>
        void startLevel(bool retry)
        {
            // Rebuilding the list gives fresh Level objects with their own blocks and tutorial
            // progress.
            currentLevels = createLevels(currentListName);
            Level level = currentLevels[levelCounter];

            // All selected blocks are cleared before the grid is refilled and the board reset, so
            // no selection is carried from the last try.
            gameBoard.unselectBlocks(gameBoard.getCurrentBlocks(), cursor, null, deselectSound, true);
            gameBoard.resetGrid(blockImages, null);
            gameBoard.reset();
            gameBoard.myImages = blockImages;
            // Clearing the text drawn above the board, so it shows nothing until a block is made.
            gameBoard.lastMadeBlock = "";
            // A new timer each level, so the bar starts full again.
            timer = new Timer(new Rectangle(20, 45, 380, 20), timerImage);
            pictureGrid.reset();
            actionGrid.reset();
            // Only a retry of an action level sets this; the next level of a list always starts
            // with it false.
            actionGrid.levelRestart = retry && level is ActionLevel;
            frenzyGrid.reset();
            frenzyGrid.levelStart = true;
            // A level counts as in its tutorial only if it has at least one box; a PictureLevel
            // built without boxes gets an empty array and so is false.
            level.inTutorial = level.myTutorialBoxes != null && level.myTutorialBoxes.Length != 0;
            foreach (BlockMeter meter in blockMeters)
                meter.accessWidth = 0;

            // The cursor goes back to the top-left cell and its move count to 0, matching the
            // rectangle it was first given.
            cursor.accessPosition = new Rectangle(593, 201, 49, 48);
            cursor.moveCounter = 0;
            boardFocus = true;
            paused = false;
            gameState = "Playing";
        }

        /// <summary>
        /// One frame of a level.
        /// </summary>
        void playLevel(GameTime gameTime)
        {
            Level level = currentLevels[levelCounter];
            bool won = false;
            // Cleared every frame, so the grid checks below see only a block mixed in this frame.
            createdBlock = null;

            // The timer runs only on unpaused frames, because playLevel is not called while
            // paused.
            timer.updateTimer(gameTime, level.accessTime);

            if (pressed(Keys.Tab, Buttons.RightShoulder))
                boardFocus = !boardFocus;

            if (boardFocus)
            {
                cursor.update(keyAction, previousKeyAction, controller, previousController, gameBoard.getSelectedBlocks(gameBoard.getCurrentBlocks()), gameTime, selectSound);

                // Space toggles the selection under the cursor; E mixes only when at least one
                // block is selected.
                if (pressed(Keys.Space, Buttons.A))
                    cursor.selectBlocks(gameBoard.getCurrentBlocks(), gameBoard.getBlockIndexArray(), gameBoard, timer, gameTime, selectSound, deselectSound, mute);
                else if (pressed(Keys.E, Buttons.X) && gameBoard.getNumSelectedBlocks(gameBoard.getCurrentBlocks()) >= 1)
                {
                    List<ColorBlock> selectedBlocks = gameBoard.getSelectedBlocks(gameBoard.getCurrentBlocks());
                    // The side panel counts the selected blocks before they are combined and
                    // removed.
                    sidePanel.updateCounters(selectedBlocks);
                    createdBlock = gameBoard.combineSelectedBlocks(selectedBlocks, cursor);
                    // After mixing, the board is refilled with the primary images and their
                    // selected images.
                    gameBoard.updateGameBoard(blockImages[0], blockImages[2], blockImages[4], blockImages[1], blockImages[3], blockImages[5], null, cursor);
                }
            }
            else
                sidePanel.updateCursor(panelCursor, keyAction, previousKeyAction, controller, previousController, gameBoard, playerInfo, blockImages,
                    currentLevels, levelCounter, pictureGrid, blockMeters, timer, gameTime, powerSound, mute);

            // Falling blocks keep moving whichever side has focus.
            gameBoard.updateFallingBlocks(gameBoard.getCurrentBlocks());

            if (level is PictureLevel)
            {
                // The picture and its meters are recomputed from the layout every frame.
                pictureGrid.fillPictureGrid(blockImages[2], blockImages[0], blockImages[4], blockImages[6], blockImages[7], blockImages[8], blockImages[9],
                    ((PictureLevel)level).getPictureLayout());
                gameBoard.createBlocksMeters(blockMeters, pictureGrid.getBlockArray());

                if (createdBlock != null)
                {
                    // The flag is cleared first so that after the update it tells whether the
                    // picture took this block; only then is its meter reduced.
                    pictureGrid.setContainedBlock(false);
                    pictureGrid.updatePictureGrid(createdBlock, playerInfo);
                    if (pictureGrid.getContainedBlock())
                        gameBoard.adjustMeters(blockMeters, createdBlock);
                }

                // G is read while held, not on the press, and uses only the keyboard; drawLevel
                // shows the numbers under the same test.
                if (keyAction.IsKeyDown(Keys.G))
                {
                    pictureGrid.getAdjacentBlocks(cursor.moveCounter, gameBoard.getCurrentBlocks(), cursor);
                    pictureGrid.selectAdjacentBlocks(gameBoard.getCurrentBlocks(), cursor.moveCounter, keyAction, gameBoard.topBlockCoordinates);
                }
                won = pictureGrid.checkTerminalCase(pictureGrid.getBlockArray());
            }
            else if (level is ActionLevel)
            {
                ActionLevel actionLevel = (ActionLevel)level;
                // The grid is given this game object along with the level's blocks and blocks per
                // line.
                actionGrid.createActionGrid(actionLevel.getColorBlocks(), actionLevel.getBlocksPerLine(), this);
                if (createdBlock != null)
                    actionGrid.checkCreatedBlock(gameTime, actionLevel.getColorBlocks(), createdBlock, laser, timer, playerInfo);
                actionGrid.updateGrid(actionLevel.getColorBlocks(), gameTime, timer, actionLevel.accessSpeed);
                won = actionGrid.checkTerminalCase(actionLevel.getColorBlocks());
            }
            else if (level is FrenzyLevel)
            {
                FrenzyLevel frenzyLevel = (FrenzyLevel)level;
                // Only a freshly made block is checked against the requested colours; the grid
                // updates every frame.
                if (createdBlock != null)
                    frenzyGrid.checkBlock(createdBlock, frenzyLevel.getColorBlocks(), frenzyLevel.getNumBlocksNeeded(), playerInfo, timer);
                frenzyGrid.updateGrid(frenzyLevel.getColorBlocks(), frenzyLevel.getNumBlocksNeeded(), gameTime, frenzyLevel.inTutorial);
                won = frenzyGrid.checkTerminalCase(frenzyLevel.getNumBlocksNeeded());
            }

            // The tutorial boxes
            if (level is TutorialLevel)
            {
                // A TutorialLevel runs its boxes every frame; its end counts as a win as well as
                // any grid's own win.
                TutorialLevel tutorialLevel = (TutorialLevel)level;
                tutorialLevel.createdBlockRecently = createdBlock != null;
                tutorialLevel.updateLevelState(keyAction, previousKeyAction, controller, previousController, gameBoard, sidePanel, timer, createdBlock);
                tutorialLevel.displayUpdate(keyAction, previousKeyAction, controller, previousController, gameBoard, sidePanel);
                won = won || tutorialLevel.checkTerminalCase(keyAction, previousKeyAction, controller, previousController);
            }
            else if (level.inTutorial)
            {
                // Other levels run their boxes only while inTutorial; action levels use the
                // overload that also gets the level itself.
                level.createdBlockRecently = createdBlock != null;
                if (level is ActionLevel)
                    level.updateLevelState(keyAction, previousKeyAction, controller, previousController, gameBoard, sidePanel, timer, createdBlock, frenzyGrid, (ActionLevel)level);
                else
                    level.updateLevelState(keyAction, previousKeyAction, controller, previousController, gameBoard, sidePanel, timer, createdBlock, frenzyGrid);
                level.displayUpdate(keyAction, previousKeyAction, controller, previousController, gameBoard, sidePanel);
                won = won || level.checkTerminalCase(keyAction, previousKeyAction, controller, previousController);
            }

            if (won)
            {
                // Moving past the last index marks the list as beaten, which the Game Over state
                // checks.
                levelCounter++;
                if (levelCounter == currentLevels.Count)
                {
                    // A beaten list removes its save, so the next start begins at level 0;
                    // File.Delete does not throw when the file is missing.
                    File.Delete(savePath());
                    gameState = "Game Over";
                }
                else
                {
                    // The save stores the next index and the current points, which startList reads
                    // back to resume there.
                    SaveGameData data = new SaveGameData();
                    data.Level = levelCounter;
                    data.Score = playerInfo.getPoints();
                    using (FileStream stream = File.Create(savePath()))
                        new XmlSerializer(typeof(SaveGameData)).Serialize(stream, data);
                    gameState = "Between Levels";
                }
            }
            else if (timer.accessWidth <= 0)
                gameState = "Game Over";
        }

        TutorialBox tutorialBox(string message, string ID)
        {
            // Every tutorial box shares one rectangle and image; the ID string is what the levels
            // use to tell boxes apart.
            return new TutorialBox(new Rectangle(20, 600, 370, 130), tutorialBoxImage, message, ID);
        }

        /// <summary>
        /// Builds a level list: "Tutorial", "Picture Mode", "Action Mode" or "Frenzy Mode".
        /// </summary>
        List<Level> createLevels(string name)
        {
            List<Level> levels = new List<Level>();

            if (name == "Tutorial")
            {
                // The tutorial list is a single TutorialLevel with seven boxes and a time of 200.
                levels.Add(new TutorialLevel(new List<TutorialBox> {
                    tutorialBox("Welcome! Move the cursor with W A S D.\nPress Enter to go on.", "default"),
                    tutorialBox("Select a chain of four touching cubes\nwith Space.", "createBlock"),
                    tutorialBox("Press E to mix them. The timer runs now:\nbrown (all three colours) adds time.\nMix red cubes until 10 are in stock.", "timerStart"),
                    tutorialBox("Red and yellow make orange, which\nadds time. Mix until 30 red cubes\nare in stock.", "makeOrange"),
                    tutorialBox("Tab goes to the side panel. D raises the\nstrength; Enter on the red cube turns\ncubes red for red stock. Buy some.", "usedPower"),
                    tutorialBox("Now make red cubes until 10 red\ncubes are in stock.", "makeRed"),
                    tutorialBox("Well done! Press B to finish.", "end") }, 200));
            }
            else if (name == "Picture Mode")
            {
                // Twenty codes make two rows of 10 cells, where 9 is an empty cell; the second
                // level's thirty codes make three rows.
                levels.Add(new PictureLevel(new int[] { 9, 1, 1, 1, 9, 9, 0, 0, 9, 9,
                                                        9, 1, 1, 9, 2, 2, 9, 0, 9, 9 }, 300, new TutorialBox[] {
                    tutorialBox("Each colour you make shows one cell of\nthat colour in the picture. Press Enter.", "default"),
                    tutorialBox("The meters tell how many cells of each\ncolour are hidden. Press Enter.", "moveGrid"),
                    tutorialBox("Fill the picture, or press B to finish.", "end") }));
                levels.Add(new PictureLevel(new int[] { 1, 1, 9, 2, 2, 9, 0, 0, 9, 9,
                                                        1, 3, 3, 9, 5, 5, 9, 4, 4, 9,
                                                        1, 1, 9, 9, 6, 9, 9, 9, 9, 9 }, 400));
            }
            else if (name == "Action Mode")
            {
                // The block count matches the sum of the blocks per line: 6 is 3 + 3, and 9 is 3 +
                // 3 + 3.
                levels.Add(new ActionLevel(actionBlocks(6), new List<int> { 3, 3 }, 250, 80, new TutorialBox[] {
                    tutorialBox("Blocks rise toward the top. Make a cube\nof a block's colour while it touches\nthe laser to destroy it. Press Enter.", "default"),
                    tutorialBox("This box stops the blocks. A block that\nreaches the top costs time. Press Enter.", "stopBlocks"),
                    tutorialBox("Press B to finish.", "end") }));
                levels.Add(new ActionLevel(actionBlocks(9), new List<int> { 3, 3, 3 }, 200, 60));
            }
            else if (name == "Frenzy Mode")
            {
                // The list of colours and the list of counts have the same length, one count for
                // each colour.
                levels.Add(new FrenzyLevel(new List<ColorBlock> { new RedBlock(blockImages[0]), new OrangeBlock(blockImages[6]), new GreenBlock(blockImages[8]) },
                    new List<int> { 5, 5, 5 }, 300, new TutorialBox[] {
                    tutorialBox("Make the colour shown in the grid: the\nright one adds time and points, a wrong\none takes time. Press Enter.", "default"),
                    tutorialBox("This box stops the requests.\nPress Enter.", "pauseLevel"),
                    tutorialBox("Press B to finish.", "end") }));
                levels.Add(new FrenzyLevel(new List<ColorBlock> { new RedBlock(blockImages[0]), new PurpleBlock(blockImages[7]), new YellowBlock(blockImages[4]),
                    new GreenBlock(blockImages[8]), new OrangeBlock(blockImages[6]) }, new List<int> { 8, 8, 8, 8, 8 }, 200));
                levels.Add(new FrenzyLevel(new List<ColorBlock> { new OrangeBlock(blockImages[6]), new GreenBlock(blockImages[8]), new PurpleBlock(blockImages[7]),
                    new BrownBlock(blockImages[9]) }, new List<int> { 7, 7, 7, 7 }, 200));
            }
            return levels;
        }

        /// <summary>
        /// Red, blue and yellow action blocks in turn, each line of three starting one colour on.
        /// </summary>
        List<ColorBlock> actionBlocks(int count)
        {
            List<ColorBlock> blocks = new List<ColorBlock>();
            for (int i = 0; i < count; i++)
            {
                // (i + i / 3) % 3 shifts each line of three by one colour: i 0 to 2 give red,
                // blue, yellow; 3 to 5 give blue, yellow, red; 6 to 8 give yellow, red, blue.
                if ((i + i / 3) % 3 == 0)
                    blocks.Add(new RedBlock(new Rectangle(0, 0, 40, 40), blockImages[0], i));
                else if ((i + i / 3) % 3 == 1)
                    blocks.Add(new BlueBlock(new Rectangle(0, 0, 40, 40), blockImages[2], i));
                else
                    blocks.Add(new YellowBlock(new Rectangle(0, 0, 40, 40), blockImages[4], i));
            }
            return blocks;
        }

        void draw(SpriteObject sprite)
        {
            // Draws any sprite in its own rectangle with no tint.
            spriteBatch.Draw(sprite.accessImage, sprite.accessPosition, Color.White);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();

            // Draw follows the same states as updateState, so each state's screen is drawn by one
            // branch.
            if (gameState == "Controller Check")
                playerInfo.controllerCheck(spriteBatch, spriteFont);
            else if (gameState == "Menu")
            {
                currentMenu.drawMenu(spriteBatch, titlePageImages, titlePageObjects, gameTime);
                // Menus without buttons show no cursor.
                if (currentMenu.myButtons.Count != 0)
                    draw(menuCursor);
            }
            else if (gameState == "Playing")
                drawLevel(gameTime);
            else if (gameState == "Between Levels")
                playerInfo.betweenLevels(spriteBatch, spriteFont, levelCounter);
            else if (gameState == "Game Over")
                playerInfo.gameOver(spriteBatch, spriteFont, levelCounter, gameOverBox, this, currentLevels);

            spriteBatch.End();
            base.Draw(gameTime);
        }

        void drawLevel(GameTime gameTime)
        {
            Level level = currentLevels[levelCounter];

            // Later draws cover earlier ones, so the background comes first and the tutorial
            // messages come last, on top.
            spriteBatch.Draw(background, new Rectangle(0, 0, 1024, 768), Color.White);
            // Added time can make the bar longer than its place: the panel and the board cover the rest
            draw(timer);
            draw(gameBoard);
            gameBoard.drawGameBoard(spriteBatch);
            sidePanel.draw(spriteBatch, spriteFont, blockImages, numberImages, modeIcons, currentLevels, levelCounter);
            // Only the cursor that has focus is drawn.
            draw(boardFocus ? cursor : panelCursor);
            playerInfo.drawInfo(spriteBatch, spriteFont, levelCounter, currentLevels);
            spriteBatch.DrawString(spriteFont, gameBoard.lastMadeBlock, new Vector2(600, 120), Color.White);

            if (level is PictureLevel)
            {
                draw(pictureGrid);
                pictureGrid.drawPictureGrid(pictureGrid.getBlockArray(), spriteBatch);
                gameBoard.drawBlockMeters(blockMeters, spriteBatch);
                if (keyAction.IsKeyDown(Keys.G))
                    pictureGrid.writeNumbers(spriteBatch, gameBoard.getCurrentBlocks(), spriteFont);
            }
            else if (level is ActionLevel)
            {
                draw(actionGrid);
                actionGrid.drawBlocks(spriteBatch, ((ActionLevel)level).getColorBlocks());
                draw(laser);
            }
            else if (level is FrenzyLevel)
                draw(frenzyGrid);

            if (level is TutorialLevel)
                ((TutorialLevel)level).displayMessage(gameTime, spriteBatch, spriteFont, pictureGrid, actionGrid, frenzyGrid);
            else if (level.inTutorial)
                level.displayMessage(gameTime, spriteBatch, spriteFont, pictureGrid, actionGrid, frenzyGrid);
        }
    }
}
