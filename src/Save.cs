using System;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace PixelMix
{
    // IDs for the different signed in players.
    public enum LogicalGamerIndex
    {
        /// <summary>
        /// Values 0 to 3 in declaration order.
        /// </summary>
        One,
        Two,
        Three,
        Four
    }

    // Data stored for a saved game.
    [Serializable]
    public struct SaveGameData
    {
        /// <summary>
        /// The public fields are what XmlSerializer writes.
        /// </summary>
        public int Level;
        public int Score;
    }
}
