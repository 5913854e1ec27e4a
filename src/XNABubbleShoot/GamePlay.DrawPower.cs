/*
 * Draws the gameplay screen's booster interface and several bubble overlays with SpriteBatch,
 * converting world positions to pixels through Farseer's ConvertUnits. DrawPower renders the
 * electric-shock indicator, five booster slots, the booster icon while it is bought or used,
 * highlights on affected grid balls, Use/Cancel buttons and a purchase panel. DrawMovingDisjoint
 * draws balls part-way along a displacement, and DrawInventory draws the aim dots, the shooter
 * queue, swap animations and the moves counter. The methods only read state shared across the
 * partial class (ball lists, tweens, PowerActive, purchaseMenu). Because they call spriteBatch
 * directly, they must run between its Begin and End.
 */
using FarseerPhysics;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MonoGame.Extended;
using MonoGame.Extended.BitmapFonts;
using System;

namespace XNABubbleShoot
{
    public partial class GamePlay : GameScreen
	{
		private void DrawPower()
		{
			// Backing disc for the electric-shock indicator: TexBall[16], centred, at scale 1.7,
			// the same disc used behind each booster slot.
			this.spriteBatch.Draw(this.TexBall[16], ConvertUnits.ToDisplayUnits(this.PowerElectricShock), null, Color.White, 0f, new Vector2((float)(this.TexBall[16].Width / 2), (float)(this.TexBall[16].Height / 2)), 1.7f, SpriteEffects.None, 1f);
			// Overlay id 118 sits half a world unit below the disc. Its scale pulses with heart.Y,
			// so heart.Y of 0.2 draws it at 1.2.
			this.DrawBubbleAt(118, ConvertUnits.ToDisplayUnits(this.PowerElectricShock + new Vector2(0f, 0.5f)), 0f, 1f + this.heart.Y, 0);
			// There are five booster slots spaced 1.3 units apart starting 2 units right of
			// PosOfPowerAtUse, where PowerPick tests the taps. Slot 3, for example, sits at x + 5.9.
			for (int i = 0; i < 5; i++)
			{
				// The slot disc is drawn before the icon or count so those land on top of it.
				this.spriteBatch.Draw(this.TexBall[16], ConvertUnits.ToDisplayUnits(this.PosOfPowerAtUse + new Vector2(2f + (float)i * 1.3f, 0.1f)), null, Color.White, 0f, new Vector2((float)(this.TexBall[16].Width / 2), (float)(this.TexBall[16].Height / 2)), 1.7f, SpriteEffects.None, 1f);
				// An empty slot shows icon TexPower[i] plus a TexPower[12] badge offset 0.5 right
				// and 0.4 down. A stocked slot shows image TexPower[i + 5] with its count, so
				// textures 0–4 and 5–9 are two image sets per booster.
				if (GamePlay.PowerCount[i] == 0)
				{
					this.spriteBatch.Draw(this.TexPower[i], ConvertUnits.ToDisplayUnits(this.PosOfPowerAtUse + new Vector2(2f + (float)i * 1.3f, 0f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[i].Width / 2), (float)(this.TexPower[i].Height / 2)), 1.2f, SpriteEffects.None, 1f);
					this.spriteBatch.Draw(this.TexPower[12], ConvertUnits.ToDisplayUnits(this.PosOfPowerAtUse + new Vector2(2.5f + (float)i * 1.3f, 0.4f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[12].Width / 2), (float)(this.TexPower[12].Height / 2)), 1.25f, SpriteEffects.None, 1f);
				}
				else
				{
					this.DrawPowerWithCount(i, this.PosOfPowerAtUse + new Vector2(2f + (float)i * 1.3f, 0.1f), GamePlay.PowerCount[i]);
				}
			}
			// While a purchase tween runs, its _Colour is passed as the booster index and its
			// Index as the count. A count of zero or less therefore draws nothing.
			if (this._TweenPowerPurchase._tweenObj != null)
			{
				this.DrawPowerWithCount(this._TweenPowerPurchase._Colour, this._TweenPowerPurchase._tweenObj.Location, this._TweenPowerPurchase.Index);
			}
			// PowerActive of -1 means no booster is in use. Any other value indexes the booster
			// image as TexPower[PowerActive + 5].
			if (this.PowerActive != -1)
			{
				for (int i = 0; i < this.ListEffectedBall.Count; i++)
				{
					// Indices at or past the end of ListBall are skipped, so a grid shrunk after
					// popping does not throw here.
					if (this.ListBall.Count > this.ListEffectedBall[i])
					{
						this.DrawBubbleAt(204, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBall[this.ListEffectedBall[i]].OffSet), 0f, 1f, 0);
					}
				}
				// While the movement tween runs, the icon follows it. _Colour below 5 is treated
				// as a booster index and drawn with its +5 image, and larger values draw bubble id
				// 18. With no tween the icon sits at PowerDragPos.
				if (this._TweenPowerMovement._tweenObj != null)
				{
					if (this._TweenPowerMovement._Colour < 5)
					{
						this.spriteBatch.Draw(this.TexPower[this._TweenPowerMovement._Colour + 5], ConvertUnits.ToDisplayUnits(this._TweenPowerMovement._tweenObj.Location), null, Color.White, 0f, new Vector2((float)(this.TexPower[this.PowerActive].Width / 2), (float)(this.TexPower[this.PowerActive].Height / 2)), 1.1f, SpriteEffects.None, 1f);
					}
					else
					{
						this.DrawBubbleAt(18, ConvertUnits.ToDisplayUnits(this._TweenPowerMovement._tweenObj.Location), 0f, 1.2f, 0);
					}
				}
				else
				{
					this.spriteBatch.Draw(this.TexPower[this.PowerActive + 5], ConvertUnits.ToDisplayUnits(this.PowerDragPos), null, Color.White, 0f, new Vector2((float)(this.TexPower[this.PowerActive].Width / 2), (float)(this.TexPower[this.PowerActive].Height / 2)), 1f, SpriteEffects.None, 1f);
				}
				// Only boosters 0, 1 and 2 get the Use/Cancel pair. Button width grows with
				// screenManager.U / 10 and height with V / 10, so U = 10 gives an x scale of 3.1.
				if (this.PowerActive < 3)
				{
					this.spriteBatch.Draw(this.TexPower[11], ConvertUnits.ToDisplayUnits(-3f, 3.5f), null, Color.White, 0f, new Vector2((float)this.TexPower[11].Width, (float)this.TexPower[11].Height) / 2f, base.Vector2(2.1f + base.screenManager.U / 10f, 1.7f + base.screenManager.V / 10f), SpriteEffects.None, 1f);
					this.spriteBatch.DrawString(base.screenManager.MyGameFont, "Use", ConvertUnits.ToDisplayUnits(base.Vector2(-3f, 3.5f)), Color.Black, 0f, base.screenManager.MyGameFont.MeasureString("Use") / 2f, 1f, SpriteEffects.None, 1f);
					this.spriteBatch.Draw(this.TexPower[11], ConvertUnits.ToDisplayUnits(3f, 3.5f), null, Color.White, 0f, new Vector2((float)this.TexPower[11].Width, (float)this.TexPower[11].Height) / 2f, base.Vector2(2.1f + base.screenManager.U / 10f, 1.7f + base.screenManager.V / 10f), SpriteEffects.None, 1f);
					this.spriteBatch.DrawString(base.screenManager.MyGameFont, "Cancel", ConvertUnits.ToDisplayUnits(base.Vector2(3f, 3.5f)), Color.Black, 0f, base.screenManager.MyGameFont.MeasureString("Cancel") / 2f, 1f, SpriteEffects.None, 1f);
				}
			}
			// purchaseMenu of -1 means closed. Values 0–4 offer that booster in packs, and 5 or
			// more show the out-of-moves panel.
			if (this.purchaseMenu != -1)
			{
				base.screenManager.DrawTotalCoin(0, 0f);
				this.spriteBatch.Draw(this.TexPower[10], ConvertUnits.ToDisplayUnits(base.Vector2(0f, -1.1f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[10].Width / 2), (float)(this.TexPower[10].Height / 2)), new Vector2(2f, 3f), SpriteEffects.None, 1f);
				this.spriteBatch.Draw(this.TexPower[13], ConvertUnits.ToDisplayUnits(base.Vector2(5.2f, -3f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[13].Width / 2), (float)(this.TexPower[13].Height / 2)), 1f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, "BUY BOOSTER", ConvertUnits.ToDisplayUnits(base.Vector2(-0.1f, -3.6f)), Color.Black, 0f, base.screenManager.MyGameFont.MeasureString("BUY BOOSTER") / 2f, 1f, SpriteEffects.None, 1f);
				// Three rows are spaced 1.2 units apart, starting at y -1.6. Row 1, for example,
				// shows "X 3" on the left and "100" on the button from GetPowerString.
				if (this.purchaseMenu < 5)
				{
					for (int i = 0; i < 3; i++)
					{
						this.spriteBatch.Draw(this.TexPower[this.purchaseMenu + 5], ConvertUnits.ToDisplayUnits(base.Vector2(-3.2f, -1.6f + (float)i * 1.2f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[this.purchaseMenu].Width / 2), (float)(this.TexPower[this.purchaseMenu].Height / 2)), 1.5f, SpriteEffects.None, 1f);
						this.spriteBatch.DrawString(base.screenManager.MyGameFont, this.GetPowerString(i, 0), ConvertUnits.ToDisplayUnits(base.Vector2(-2.2f, -2f + (float)i * 1.2f)), Color.Black);
						this.spriteBatch.Draw(this.TexPower[11], ConvertUnits.ToDisplayUnits(base.Vector2(2.4f, -1.6f + (float)i * 1.2f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[11].Width / 2), (float)(this.TexPower[11].Height / 2)), 1.5f, SpriteEffects.None, 1f);
						this.spriteBatch.DrawString(base.screenManager.MyGameFont, this.GetPowerString(i, 1), ConvertUnits.ToDisplayUnits(base.Vector2(1.9f, -1.9f + (float)i * 1.2f)), Color.Black);
					}
					// Returning here keeps the out-of-moves panel below from drawing over the
					// booster menu. Nothing else in DrawPower follows this block.
					return;
				}
				// screenManager.blank is cropped to U by V pixels and centred on the same point as
				// the skip-level button.
				this.spriteBatch.Draw(base.screenManager.blank, ConvertUnits.ToDisplayUnits(base.Vector2(-2.5f, 0.5f)), new Rectangle?(new Rectangle(0, 0, base.screenManager.U, base.screenManager.V)), Color.White, 0f, new Vector2((float)base.screenManager.U, (float)base.screenManager.V) / 2f, 1f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, "No moves, play on?", ConvertUnits.ToDisplayUnits(base.Vector2(0f, -1.5f)), Color.Black, 0f, base.screenManager.MyGameFont.MeasureString("No moves, play on?") / 2f, 1.6f, SpriteEffects.None, 1f);
				this.spriteBatch.Draw(this.TexPower[14], ConvertUnits.ToDisplayUnits(base.Vector2(-2.5f, 0.5f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[14].Width / 2), (float)(this.TexPower[14].Height / 2)), 1.7f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, "SKIP LEVEL", ConvertUnits.ToDisplayUnits(base.Vector2(-2.5f, 0.2f)), Color.White, 0f, base.screenManager.MyGameFont.MeasureString("SKIP LEVEL") / 2f, 0.8f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, "  200", ConvertUnits.ToDisplayUnits(base.Vector2(-2.5f, 0.8f)), Color.White, 0f, base.screenManager.MyGameFont.MeasureString("  200") / 2f, 0.8f, SpriteEffects.None, 1f);
				this.spriteBatch.Draw(this.TexPower[15], ConvertUnits.ToDisplayUnits(base.Vector2(2.5f, 0.5f)), null, Color.White, 0f, new Vector2((float)(this.TexPower[15].Width / 2), (float)(this.TexPower[15].Height / 2)), 1.7f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, "BUY MOVES", ConvertUnits.ToDisplayUnits(base.Vector2(2.5f, 0.2f)), Color.White, 0f, base.screenManager.MyGameFont.MeasureString("BUY MOVES") / 2f, 0.8f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, "  100", ConvertUnits.ToDisplayUnits(base.Vector2(2.5f, 0.8f)), Color.White, 0f, base.screenManager.MyGameFont.MeasureString("  100") / 2f, 0.8f, SpriteEffects.None, 1f);
				// The two coin icons sit left of the "200" and "100" prices under each button.
				this.spriteBatch.Draw(ScreenManager.coin, ConvertUnits.ToDisplayUnits(base.Vector2(-3.3f, 0.8f)), null, Color.White, 0f, new Vector2((float)ScreenManager.coin.Width, (float)ScreenManager.coin.Height) / 2f, 0.2f, SpriteEffects.None, 1f);
				this.spriteBatch.Draw(ScreenManager.coin, ConvertUnits.ToDisplayUnits(base.Vector2(1.7f, 0.8f)), null, Color.White, 0f, new Vector2((float)ScreenManager.coin.Width, (float)ScreenManager.coin.Height) / 2f, 0.2f, SpriteEffects.None, 1f);
			}
		}

		/// <summary>
		/// Draws nothing for a count of zero or below. The number goes 0.2 world units right of Pos
		/// in MyGameFont with a top-left origin, unlike the centred labels in DrawPower.
		/// </summary>
		private void DrawPowerWithCount(int Pw, Vector2 Pos, int count)
		{
			if (count > 0)
			{
				this.spriteBatch.Draw(this.TexPower[Pw + 5], ConvertUnits.ToDisplayUnits(Pos), null, Color.White, 0f, new Vector2((float)(this.TexPower[Pw + 5].Width / 2), (float)(this.TexPower[Pw].Height / 2)), 1f, SpriteEffects.None, 1f);
				this.spriteBatch.DrawString(base.screenManager.MyGameFont, count.ToString(), ConvertUnits.ToDisplayUnits(Pos + base.Vector2(0.2f, 0f)), Color.Black);
			}
		}

		/// <summary>
		/// Maps purchase row 0–2 to a pack label when ForLine is 0 or a price when ForLine is 1.
		/// Any other row or ForLine returns an empty string.
		/// </summary>
		private string GetPowerString(int i, int ForLine)
		{
            string result = "";
            if (ForLine == 0)
            {
                switch (i)
                {
                    case 0:
                        result = "X 1";
                        break;

                    case 1:
                        result = "X 3";
                        break;

                    case 2:
                        result = "X 7";
                        break;
                }
            }
            else if (ForLine == 1)
            {
                switch (i)
                {
                    case 0:
                        result = "50";
                        break;

                    case 1:
                        result = "100";
                        break;

                    case 2:
                        result = "200";
                        break;
                }
            }
            return result;
		}

		/// <summary>
		/// Each visible ball with a non-negative _Colour is drawn at Map.Position + OffSet + ReSet
		/// * (_CounterRes / 100), so _CounterRes works as a percentage. For example, _CounterRes 50
		/// with ReSet (0, 2) places the ball one unit below its grid slot. Scale is divided by the
		/// ball's own Scale, with base 1 or 1.3 chosen by GotNewImage.
		/// </summary>
		private void DrawMovingDisjoint()
		{
			for (int i = 0; i < this.ListBeforeDisjoint.Count; i++)
			{
				if (this.ListBeforeDisjoint[i].IsAppear && this.ListBeforeDisjoint[i]._Colour > -1)
				{
					if (this.GotNewImage(this.ListBeforeDisjoint[i]._Colour))
					{
						this.DrawBubbleAt(this.ListBeforeDisjoint[i]._Colour, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBeforeDisjoint[i].OffSet + this.ListBeforeDisjoint[i].ReSet * (this._CounterRes / 100f)), MathHelper.ToRadians(this.ListBeforeDisjoint[i].Rotation), 1f / this.ListBeforeDisjoint[i].Scale, 0);
					}
					else
					{
						this.DrawBubbleAt(this.ListBeforeDisjoint[i]._Colour, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBeforeDisjoint[i].OffSet + this.ListBeforeDisjoint[i].ReSet * (this._CounterRes / 100f)), MathHelper.ToRadians(this.ListBeforeDisjoint[i].Rotation), 1.3f / this.ListBeforeDisjoint[i].Scale, 0);
					}
					// Shell states 1 to 4 overlay id 101 at the same spot, passing 0, 1, 2 and 1
					// as the last argument. State 0 and any other value add no overlay.
					switch (this.ListBeforeDisjoint[i].ShellState)
					{
					case 0:
						break;
					case 1:
						this.DrawBubbleAt(101, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBeforeDisjoint[i].OffSet + this.ListBeforeDisjoint[i].ReSet * (this._CounterRes / 100f)), 0f, 1.3f / this.ListBeforeDisjoint[i].Scale, 0);
						break;
					case 2:
						this.DrawBubbleAt(101, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBeforeDisjoint[i].OffSet + this.ListBeforeDisjoint[i].ReSet * (this._CounterRes / 100f)), 0f, 1.3f / this.ListBeforeDisjoint[i].Scale, 1);
						break;
					case 3:
						this.DrawBubbleAt(101, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBeforeDisjoint[i].OffSet + this.ListBeforeDisjoint[i].ReSet * (this._CounterRes / 100f)), 0f, 1.3f / this.ListBeforeDisjoint[i].Scale, 2);
						break;
					case 4:
						this.DrawBubbleAt(101, ConvertUnits.ToDisplayUnits(this.Map.Position + this.ListBeforeDisjoint[i].OffSet + this.ListBeforeDisjoint[i].ReSet * (this._CounterRes / 100f)), 0f, 1.3f / this.ListBeforeDisjoint[i].Scale, 1);
						break;
					}
				}
			}
		}

		private void DrawInventory()
		{
			// While ListInventorySwap has entries, only the swap tweens are drawn. The aim dots,
			// queue and moves counter are skipped until the swap finishes.
			if (this.ListInventorySwap.Count == 0)
			{
				// Aim dots appear only when trigger is set, moves remain and the level is not
				// complete. Dot i is scaled 0.5 * (36 - 2i) / 36, so i = 0 gives 0.5, i = 9 gives
				// 0.25 and i = 18 gives zero.
				if (this.trigger && GamePlay.MaxBall > 0)
				{
					if (!this.AfterLevelComplete)
					{
						for (int i = 0; i < this.ListPathCal.Count; i++)
						{
							// Dots take the front ball's colour when it is a colour ball. Any
							// other front ball shows dots as id 6 with last argument 1.
							if (this.BallIsColorBall(this.ListInventory[0]._Colour))
							{
								this.DrawBubbleAt(this.ListInventory[0]._Colour, ConvertUnits.ToDisplayUnits(this.ListPathCal[i]), 0f, 0.5f * (float)(36 - i * 2) / 36f, 0);
							}
							else
							{
								this.DrawBubbleAt(6, ConvertUnits.ToDisplayUnits(this.ListPathCal[i]), 0f, 0.5f * (float)(36 - i * 2) / 36f, 1);
							}
						}
					}
				}
				// The shooter queue is hidden while the purchase panel is open.
				if (this.purchaseMenu == -1)
				{
					int count;
					// After the level is complete only the first ball is drawn. This still reads
					// ListInventory[0], so the list must hold at least one entry.
					if (this.AfterLevelComplete)
					{
						count = 1;
					}
					else
					{
						count = this.ListInventory.Count;
					}
					for (int i = 0; i < count; i++)
					{
						// Only balls whose body sits exactly at y 5.5 are drawn. The comparison is
						// exact, so a ball anywhere else, such as while it moves, is not drawn
						// here.
						if (this.ListInventory[i]._Ball.Position.Y == 5.5f)
						{
							// Id 17 passes 5 as the last argument to DrawBubbleAt, and every other
							// id passes 0.
							switch (this.ListInventory[i]._Colour)
							{
							case 17:
								this.DrawBubbleAt(this.ListInventory[i]._Colour, ConvertUnits.ToDisplayUnits(this.ListInventory[i]._Ball.Position), 0f, 1f, 5);
								break;
							case 18:
								this.DrawBubbleAt(this.ListInventory[i]._Colour, ConvertUnits.ToDisplayUnits(this.ListInventory[i]._Ball.Position), 0f, 1f, 0);
								break;
							default:
								this.DrawBubbleAt(this.ListInventory[i]._Colour, ConvertUnits.ToDisplayUnits(this.ListInventory[i]._Ball.Position), 0f, 1f, 0);
								break;
							}
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < this.ListInventorySwap.Count; i++)
				{
					this.DrawBubbleAt(this.ListInventorySwap[i]._Colour, ConvertUnits.ToDisplayUnits(this.ListInventorySwap[i]._tweenObj.Location), 0f, 1f, 0);
				}
			}
			// The moves counter is drawn next to the front ball. Its origin is half the unscaled
			// text in its own font, which the 1 + ScaleMax.Y pulse scales about, so the number does
			// not drift.
			if (this.ListInventory.Count > 0 && GamePlay.MaxBall > 0 && this.ListInventorySwap.Count == 0)
			{
				if (GamePlay.MaxBall > 10)
				{
					this.spriteBatch.DrawString(this.Bitmap_Font, GamePlay.MaxBall.ToString(), ConvertUnits.ToDisplayUnits(this.ListInventory[0]._Ball.Position + base.Vector2(-1.5f, 0f)), Color.White, 0f, this.Bitmap_Font.MeasureString(GamePlay.MaxBall.ToString()) / 2f, 1f + this.ScaleMax.Y, SpriteEffects.None, 1f);
				}
				else
				{
					this.spriteBatch.DrawString(this.Bitmap_Font, GamePlay.MaxBall.ToString(), ConvertUnits.ToDisplayUnits(this.ListInventory[0]._Ball.Position + base.Vector2(-1.5f, 0f)), Color.White, 0f, this.Bitmap_Font.MeasureString(GamePlay.MaxBall.ToString()) / 2f, 1f + this.ScaleMax.Y, SpriteEffects.None, 1f);
				}
				// While more than one move remains, TexBall[24] is drawn at the counter's
				// position, rotated by CounterSpark degrees at scale 1.5.
				if (GamePlay.MaxBall > 1)
				{
					this.spriteBatch.Draw(this.TexBall[24], ConvertUnits.ToDisplayUnits(this.ListInventory[0]._Ball.Position + base.Vector2(-1.5f, 0f)), null, Color.White, MathHelper.ToRadians((float)this.CounterSpark), new Vector2((float)this.TexBall[24].Width, (float)this.TexBall[24].Height) / 2f, 1.5f, SpriteEffects.None, 1f);
				}
			}
		}

		/// <summary>
		/// Returns true for bubble ids drawn at scale 1, in the grid and when they detach. Every
		/// other id is drawn at 1.3.
		/// </summary>
		private bool GotNewImage(int p)
		{
			return p < 8 || p == 19 || p == 40 || p == 41 || p == 42 || p == 43 || p == 44 || p == 45 || p == 46 || p == 22 || p == 20 || p == 23 || p == 26 || p == 27 || p == 28 || p == 30 || p == 31 || p == 32 || p == 33 || p == 34 || p == 35 || p == 36 || p == 90 || p == 91 || p == 92 || p == 93 || p == 94 || p == 95 || p == 50 || p == 51 || p == 52;
		}

		/// <summary>
		/// LPos is passed to spriteBatch without ConvertUnits, so callers supply pixel coordinates.
		/// The animation cycles FishFrame entries 62–123: fishCount 130 gives 130 % 62 = 6, so
		/// frame 68. TexBall[27] is then overlaid at 2.5 times LScale in the same LocColo tint.
		/// </summary>
		private void DrawTarget(Vector2 LPos, float LRot, float LScale, int Counter = 0)
		{
			this.spriteBatch.Draw(this.Fish[1], LPos, new Rectangle?(this.FishFrame[this.fishCount % 62 + 62]._source), this.LocColo, LRot, this.FishFrame[this.fishCount % 62 + 62].center, LScale, SpriteEffects.None, 1f);
			this.spriteBatch.Draw(this.TexBall[27], LPos, null, this.LocColo, MathHelper.ToRadians(0f), new Vector2((float)this.TexBall[27].Height, (float)this.TexBall[27].Height) / 2f, LScale * 2.5f, SpriteEffects.None, 1f);
		}
	}
}
