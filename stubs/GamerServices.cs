// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox LIVE sign-in services), which
// MonoGame does not have. Cursor, FrenzyLevel, Level, OrangeBlock and TutorialBox import the
// namespace but call nothing of it, so it is empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}
