using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace PixelMix
{
    /// <summary>
    /// Wraps one SoundEffect and one reusable instance. The static playingSong is the instance of
    /// the music now playing, shared by all managers.
    /// </summary>
    class AudioManager
    {
        public SoundEffect mySound; //Consists of the sound.
        public SoundEffectInstance myInstance; //Consists of the sound instance.
        public int totalDuration; //Total duration of the sound.

        public static SoundEffectInstance playingSong = null; //Instance of the song that is being played.

        private bool playing = false; //Checks whether the song is being played.
        private bool quickStop = false; //Condition in which a song has to be stopped quickly.
        public int milliseconds = 0; //Represents time related to the song.
        public static int num = 0;
        
        public AudioManager(SoundEffect sound)
        {
            mySound = sound;
            myInstance = mySound.CreateInstance();
            // Milliseconds and hours of the duration are dropped. For example, 2:05.7 gives
            // 125000.
            totalDuration = mySound.Duration.Seconds * 1000 + mySound.Duration.Minutes * 60000;
        }              


        //Plays sound effects.
        public void playFX(float volume, GameTime gameTime)
        {
            myInstance.Play();
        }

        //Plays the song.
        public void playMusic(float volume, bool loop, GameTime gameTime)
        {
            if (playingSong != myInstance || myInstance.State == SoundState.Stopped)
            {
                stopCurrentSong(mySound); //Stops the current song which is being played, and proceed to play the new song, if it is a new song.
                
                // The clip starts when another song, or none, is playing, or when it was stopped.
                // After that, each call just adds elapsed time.
                myInstance.Play();
                playingSong = myInstance;

                playing = true;
            }
            milliseconds += gameTime.ElapsedGameTime.Milliseconds;

            // Restarts about 1/27 early. For example, 27000 ms restarts at 26000 ms.
            if (milliseconds >= (int)(totalDuration - (totalDuration / 27f)))
            {
                milliseconds = 0;
                if (loop)
                {
                    // Play does nothing on an instance that is still playing, so it is stopped first.
                    myInstance.Stop();
                    myInstance.Play();
                }
                else
                {
                    playing = false;
                    playingSong = null;
                }
            }
        }

        public void stopCurrentSong(SoundEffect newSong) //Goes inside, when a new song is being played.
        {
            if (playingSong != null) //And that is the condition that the previous song is currently played.
            {
                playingSong.Stop(true);
                num += 5;

            }
        }

        /// <summary>
        /// playingSong must be non-null here. It is set to null after a non-looping song ends.
        /// </summary>
        public static void pauseCurrentSong()
        {
            playingSong.Pause();
        }

        public static void unpauseCurrentSong()
        {
            playingSong.Resume();
        }

    }
}
