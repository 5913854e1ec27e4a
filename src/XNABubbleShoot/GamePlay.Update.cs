using System;
using TweenAccesors;
using Microsoft.Xna.Framework;
using FarseerPhysics.Common;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics;
using TweenEngine;
using Microsoft.Xna.Framework.Graphics;
using Spine;
using Microsoft.Xna.Framework.Audio;


namespace XNABubbleShoot
{

	public partial class GamePlay : GameScreen
	{

		#region Methods

		#region android
		/// <summary>
		/// Picks a random offset within a radius of 40 by rejection sampling. Only p2 is redrawn,
		/// so a p1 near ±40 narrows the range p2 can take. The loop always ends because p2 = 0
		/// satisfies it for any p1 in [-40, 39].
		/// </summary>
		private Vector2 GetPoint(){
			int p1 = ran.Next (-40, 40);
			int p2 = ran.Next (-40, 40);
			while (p1 * p1 + p2 * p2 > 40 * 40) {
				p2 = ran.Next (-40, 40);
			}
			return Vector2 (p1, p2);
		}
		private Vector3 Vector3(float p1,float p2,float p3){
			return new Vector3 (p1, p2, p3);
		}
		private int getShellState(int p){
			if (p < 6) {
				// Random.Next excludes its upper bound, so indexes below 6 get shell state 1 or 2
				// at random. Indexes 6 to 11 always get state 1 and every later index gets state
				// 2.
				return ran.Next (1, 3);
			} else if (p < 12) {
				return 1;
			} else {
				return 2;
			}
		}
		#endregion
		/// <summary>
		/// Timmer ball has color, when this color matches it dissappered and turn agains after 3 shoots
		/// Balls with timmer will be categorised as per timmer value and all the balls with timmer has same colour
		/// </summary>
		private void AssignBranchToTimmer()
		{
			List<int> CategoryBall = new List<int>();
			// Starts at -1 so the first timer branch found gets category 0. After the scan it
			// holds the highest category number used, or stays -1 when no timer balls exist.
			int totalBranchNo = -1;
			for (int i = 0; i < ListBall.Count; i++) {
				// Only balls with no category yet start a new branch. Balls already taken in by an
				// earlier PerformMatch keep their branch and are not counted twice.
				if (BallWithTimmer (ListBall [i]._Colour) && ListBall [i].CategoryNo == -1) {
					totalBranchNo++;
					int TempColour;
					if (ListBall [i]._Colour == (int)AllCommans.BallName.TimerBall ) {
						// A plain timer ball has no colour of its own, so its branch gets a random
						// colour in 0..5. Coloured timer variants map to 0..5 by their offset from
						// Timer_Red.
						TempColour = ran.Next (0, 6);
					} else {
						TempColour = ListBall [i]._Colour - (int)AllCommans.BallName.Timer_Red;
					}
					CategoryBall = PerformMatch (i);
					for (int j = 0; j < CategoryBall.Count; j++) {
						ChangeBallColor (CategoryBall [j], TempColour);
						StructBallProp = ListBall [CategoryBall [j]];
						StructBallProp.CategoryNo = totalBranchNo;
						ListBall [CategoryBall [j]] = StructBallProp;
						ListBallWithTimmer.Add (CategoryBall [j]);
					}
					CategoryBall.Clear ();
				}
			}
			// Adds one countdown per branch in the same order as CategoryNo, so ListBallTimmer[n]
			// belongs to category n. Each starts at 1..3 shots because the upper bound 4 is
			// excluded.
			for(int i=0;i<=totalBranchNo;i++)
				ListBallTimmer.Add (ran.Next (1, 4));
		}
		/// <summary>
		/// Checking if ball is bird ball or not
		/// </summary>
		/// <returns><c>true</c>, if is bird ball was ballisbirded, <c>false</c> otherwise.</returns>
		bool BallIsBird(int p)
		{
			if ((p >= (int)AllCommans.BallName.Bird1) && (p < (int)AllCommans.BallName.Bone_0))
				return true;
			return false;
		}
		private void GetLink(int CurRo, int CurCo)
		{
			// Links hold relative index offsets to the six hex neighbours in the flat row-major
			// list: up-left, up-right, left, right, down-left, down-right. An offset of 0 means
			// there is no neighbour on that side, and it points back at the ball itself.
			StructBallProp.Links = new int[6];
			StructBallProp.Colour=new int[6];
			if (CurRo % 2 == 0) {
				// Rows are 0.8666 apart, which is about sin 60°, so unit-spaced balls in
				// neighbouring rows touch. Even and odd rows differ only by Xgap0 or Xgap1 to get
				// the hex stagger.
				StructBallProp.OffSet = Vector2 (Xgap0 + CurCo, 0.8666f * CurRo);
				if (CurRo - 1 >= 0) {
					if (CurCo - 1 >= 0) {
						// In even rows the upper neighbours sit at columns c-1 and c. For example,
						// with _MaxCol = 10 the offsets are -11 and -10. Odd rows use columns c
						// and c+1, which gives -10 and -9.
						StructBallProp.Links [0] = -(_MaxCol + 1);
					} else {
						StructBallProp.Links [0] = 0;
					}
					StructBallProp.Links [1] = -_MaxCol;
				} else {
					StructBallProp.Links [0] = 0;
					StructBallProp.Links [1] = 0;
				}
				if (CurCo - 1 >= 0) {
					StructBallProp.Links [2] = -1;
				} else {
					StructBallProp.Links [2] = 0;
				}
				if (CurCo + 1 < _MaxCol) {
					StructBallProp.Links [3] = 1;
				} else {
					StructBallProp.Links [3] = 0;
				}
				if (CurRo + 1 < _MaxRow) {
					if (CurCo - 1 >= 0) {
						StructBallProp.Links [4] = _MaxCol - 1;
					} else {
						StructBallProp.Links [4] = 0;
					}
					StructBallProp.Links [5] = _MaxCol;
				} else {
					StructBallProp.Links [4] = 0;
					StructBallProp.Links [5] = 0;
				}
			} else {
				StructBallProp.OffSet = Vector2 (Xgap1 + CurCo, 0.8666f * CurRo);
				if (CurRo - 1 >= 0) {
					StructBallProp.Links [0] = -_MaxCol;
					if (CurCo + 1 < _MaxCol) {
						StructBallProp.Links [1] = -(_MaxCol - 1);
					} else {
						StructBallProp.Links [1] = 0;
					}
				} else {
					StructBallProp.Links [0] = 0;
					StructBallProp.Links [1] = 0;
				}
				if (CurCo - 1 >= 0) {
					StructBallProp.Links [2] = -1;
				} else {
					StructBallProp.Links [2] = 0;
				}
				if (CurCo + 1 < _MaxCol) {
					StructBallProp.Links [3] = 1;
				} else {
					StructBallProp.Links [3] = 0;
				}
				if (CurRo + 1 < _MaxRow) {
					StructBallProp.Links [4] = _MaxCol;
					if (CurCo + 1 < _MaxCol) {
						StructBallProp.Links [5] = (_MaxCol + 1);
					} else {
						StructBallProp.Links [5] = 0;
					}
				} else {
					StructBallProp.Links [4] = 0;
					StructBallProp.Links [5] = 0;
				}
			}
		}
		public override void Update (GameTime gameTime)
		{
			MainPage.Instance.UpdateCoinLayer ();
			if (screenManager.DrawHand) {
				animation_state.Update (gameTime.ElapsedGameTime.Milliseconds / 1000.0f);
				animation_state.Apply (hand);
				hand.UpdateWorldTransform ();
			}
			HelpUpdate ();
			// The physics world steps before the match, disjoint and touch updates. Those updates
			// read body positions and velocities from this step.
			_MyWorld.Step (delta);
			// Matching runs only when no visual ball tweens are pending. This keeps matches from
			// being checked against balls that are still moving into place.
			if (ListVBall.Count == 0) {
				UpdatePerformMatch ();
			}
			if (checkDisjoint) {
				UpdateRemoveDisjoint ();
			}
			if (changeBallTimmer) {
				UpdateCheckForTimeBranch ();
				UpdateShellStatus ();
				UpdateOctopus ();
				// The gear turns here on a shot only once the shell counter has reached 5. This
				// stops two gear updates from stacking in the frames right after a shell change.
				if (CounterShell == 5) {
					UpdateGear ();
				}
			}
			// CounterShell is raised past 5 right after this deferred shell and gear update, so
			// the block runs once per shell cycle. Below 5 it counts frames until the next one may
			// fire.
			if (isShell && CounterShell == 5) {
				UpdateShellStatus ();
				CounterShell++;
				UpdateGear ();
			}
			else if (CounterShell < 5) {
				CounterShell++;
			}
			UpdateDetectTouch ();
			UpdateAddOrDeleteBody ();
			UpdateCounter ();
			if (AfterLevelComplete)
			{
				if (ListBall.Count > 0)
				{
					MakeAllDisJoint ();
				}
				// After a win, the remaining launcher balls are fired one at a time. Each shot
				// waits for no inventory swap in progress and for TriggerWait to be set again.
				if (ListInventorySwap.Count == 0 && ListInventory.Count > 0 && ListInventory [0]._Colour != -1&&TriggerWait) {
					TriggerAfterComp ();
				} else if (ListBirdAfterFree.Count == 0 && MaxBall < 1 && ListScore.Count == 0&&GoScore==LevelScore&&ListDisjoint.Count==0) {
					// The summary opens only after 30 more frames in which everything has settled:
					// no birds, no balls left, no pending score popups, the shown score caught up
					// and no falling bodies.
					if (waitComp < 30) {
						waitComp++;
						if (waitFail != 0) {
							waitFail = 0;
						}
					} else {
						waitComp = 0;
						GameStatus (1);
					}
				} 
					else if (ListDisjoint.Count>0&&Math.Abs(ListDisjoint[0].LinearVelocity.X)<0.15f&&Math.Abs(ListDisjoint[0].LinearVelocity.Y)<0.15f) {
						ListDisjoint [0].LinearVelocity =Vector2(2,-3);
					}
			} 
			base.Update (gameTime);
		}
		/// <summary>
		/// Tring to shoot independed ball aftr level completion
		/// </summary>
		private void TriggerAfterComp()
		{
			// Parked bodies from AddToRemoveList are reused before new ones are created. This
			// keeps the number of physics bodies in the world bounded.
			if (ListUnusedDisjoint.Count > 0) {
				StructShoot= ListUnusedDisjoint [ListUnusedDisjoint.Count - 1];
				StructShoot._Ball.BodyType = BodyType.Dynamic;
				StructShoot._Ball.Position = ListInventory [0]._Ball.Position;
				StructShoot._Ball.LinearVelocity = Vector2 (-ran.Next (-10, 10)*0.5f, -15);
				StructShoot._Ball.CollisionCategories = Category.Cat2;
				// The ball is put in category 2 and collides with every other category, so
				// launched balls do not hit each other.
				StructShoot._Ball.CollidesWith = (Category.Cat1 | Category.Cat3 | Category.Cat4 | Category.Cat5 | Category.Cat6 | Category.Cat7 | Category.Cat8 | Category.Cat9 | Category.Cat10 | Category.Cat11 | Category.Cat12 | Category.Cat13 | Category.Cat14 | Category.Cat15 | Category.Cat16 | Category.Cat17 | Category.Cat18 | Category.Cat19 | Category.Cat20 | Category.Cat21 | Category.Cat22 | Category.Cat23 | Category.Cat24 | Category.Cat25 | Category.Cat26 | Category.Cat27 | Category.Cat28 | Category.Cat29 | Category.Cat30 | Category.Cat31);
				// UserData carries (colour, 1). The same fields are reset to (-1, 0) when the body
				// is parked.
				StructShoot._Ball.UserData = Vector2 (ListInventory [0]._Colour, 1);
				ListDisjoint.Add(StructShoot._Ball);
				ListUnusedDisjoint.RemoveAt (ListUnusedDisjoint.Count - 1);
			}
			else 
			{
				StructShoot._Ball = BodyFactory.CreateCircle (_MyWorld, ConvertUnits.ToSimUnits (25),0.5f);
				StructShoot._Ball.BodyType = BodyType.Dynamic;
				StructShoot._Ball.Position = ListInventory [0]._Ball.Position;
				StructShoot._Ball.Restitution = 0.5f;
				StructShoot._Ball.LinearVelocity = Vector2 (0.2f*ran.Next (-5, 5), -15);
				StructShoot._Ball.CollisionCategories = Category.Cat2;
				StructShoot._Ball.CollidesWith = (Category.Cat1 | Category.Cat3 | Category.Cat4 | Category.Cat5 | Category.Cat6 | Category.Cat7 | Category.Cat8 | Category.Cat9 | Category.Cat10 | Category.Cat11 | Category.Cat12 | Category.Cat13 | Category.Cat14 | Category.Cat15 | Category.Cat16 | Category.Cat17 | Category.Cat18 | Category.Cat19 | Category.Cat20 | Category.Cat21 | Category.Cat22 | Category.Cat23 | Category.Cat24 | Category.Cat25 | Category.Cat26 | Category.Cat27 | Category.Cat28 | Category.Cat29 | Category.Cat30 | Category.Cat31);
				// The collision handler is attached only when a body is created. Reused bodies
				// already have it, so attaching it again would fire the handler twice.
				StructShoot._Ball.OnCollision += new OnCollisionEventHandler (_Ball_OnCollision);
				StructShoot._Ball.UserData = Vector2 (ListInventory [0]._Colour, 1);
				MaxUnUsed++;
				ListDisjoint.Add (StructShoot._Ball);
			}
			_MyWorld.RemoveBody (ListInventory [0]._Ball);
			ListInventory.RemoveAt (0);
			// After the front ball is removed, the next ball moves into the launch slot at (0,
			// 5.5).
			ListInventory [0]._Ball.Position = InventoryStand[0];
			// With more than two balls left, a new queued ball is loaded. Below five, -1
			// placeholders at the front of the queue are skipped first. Otherwise the second slot
			// gets an empty ball.
			if (MaxBall > (int)NoOfBall.Two) {
				if (MaxBall < (int)NoOfBall.Five) {
					while (ListOfBallToAdd.Count > 0 && ListOfBallToAdd [0] == -1)
					{
						ListOfBallToAdd.RemoveAt (0);
					}
				}
				if (ListOfBallToAdd.Count > 0 && ListOfBallToAdd [0] != -1) {
					AddInventory (ListOfBallToAdd [0]);
				} else {
					AddInventory ((int)AllCommans.BallName.BallNone);
				}
				if(ListOfBallToAdd.Count>0)
					ListOfBallToAdd.RemoveAt (0);
			}
			else{
				AddInventory((int)AllCommans.BallName.EmptyBall);
			}
			MaxBall--;
			TriggerWait = false;
		}
		/// <summary>
		/// Make all the balls physics
		/// </summary>
		private void MakeAllDisJoint()
		{
			for (int i = 0; i < ListBall.Count; i++)
			{
				if (ListBall [i]._Colour != -1)
				{
					ListBeforeDisjoint.Add(ListBall[i]);
					// The ball is copied into ListBeforeDisjoint before its colour is cleared to
					// -1, so the original data stays available.
					ChangeBallColor (i, -1);
					DetachBallTimmer (i);
				}
			}
		}
		/// <summary>
		/// Checking inventory color with current level
		/// </summary>
		private void checkInventoreyColor()
		{
			List<int> InventoryBalls = new List<int> ();
			List<int> LevelBalls = new List<int> ();
			for (int i=0; i < 2; i++) {
				// Colour 18 and -1 are left out, and only colours 0..5 count as plain inventory
				// colours.
				if (ListInventory.Count>i&&ListInventory [i]._Colour != 18 && ListInventory [i]._Colour != -1 && ListInventory[i]._Colour<6) {
					if (!InventoryBalls.Contains (ListInventory [i]._Colour)) {
						InventoryBalls.Add (ListInventory [i]._Colour);
					}
				}
			}
			// Only the last 11 rows (_MaxCol * 11 balls from the end of the list) are scanned for
			// colours still on the board. The i > -1 check covers boards with fewer rows than
			// that.
			for (int i = ListBall.Count-1; i > ListBall.Count-1-_MaxCol*11&&i>-1; i--) {
				if (BallIsColorBall (ListBall [i]._Colour)) {
					if (!LevelBalls.Contains (ListBall [i]._Colour)) {
						LevelBalls.Add (ListBall [i]._Colour);
					}
				}
			}
			for (int i=0; i < InventoryBalls.Count; i++) {
				if (LevelBalls.Contains (InventoryBalls [i])) {
					// The index steps back after RemoveAt so the element that shifts into slot i
					// is still checked.
					InventoryBalls.RemoveAt (i);
					i--;
				}
			}
			if (InventoryBalls.Count > 0) {
				for (int i = 0; i < 2; i++) {
					// An inventory ball whose colour is gone from the scanned rows is recoloured
					// to a random colour still present. When no colours remain, it keeps its
					// colour.
					if (LevelBalls.Count > 0 && InventoryBalls.Contains(ListInventory [i]._Colour)) {
						StructShoot = ListInventory [i];
						StructShoot._Colour = LevelBalls [ran.Next (0, LevelBalls.Count)];
						ListInventory [i] = StructShoot;
					}
				}
			}
			Run = false;
		}
		/// <summary>
		/// Performing functionality for gear ball
		/// </summary>
		private void UpdateGear()
		{
			for (int i = 0; i < ListGear.Count; i++) {
				int Index = ListGear [i];
				if (ListBall.Count > Index) {
					if (ListBall [Index]._Colour == (int)AllCommans.BallName.GearBall) {
						GearRotation (Index);
					} else {
						// The gear is removed by value and i steps back. With no gear left in the
						// cell, its neighbours are not moved.
						ListGear.Remove (Index);
						i--;
						continue;
					}
					// Each call moves the ball in one neighbour slot to the next slot around the
					// gear: 2 to 0, 0 to 1, 1 to 3, 3 to 5, 5 to 4 and 4 to 2. When the target
					// slot holds another gear, the move goes one step further along that gear's
					// link.
					if (ListBall [Index].Colour [0] == (int)AllCommans.BallName.GearBall) {
						int temp = Index + ListBall [Index].Links [0];
						GearWorking (ListBall [Index].Colour [2], Index + ListBall [Index].Links [2], temp + ListBall[temp].Links[2]);
					} else {
						GearWorking (ListBall [Index].Colour [2], Index + ListBall [Index].Links [2], Index+ListBall [Index].Links [0]);
					}
					if (ListBall [Index].Colour [1] ==(int)AllCommans.BallName.GearBall) {
						int temp = Index + ListBall [Index].Links [1];
						GearWorking (ListBall [Index].Colour [0], Index + ListBall [Index].Links [0], temp + ListBall[temp].Links[0]);
					} else {
						GearWorking (ListBall [Index].Colour [0], Index + ListBall [Index].Links [0], Index+ListBall[Index].Links[1]);
					}
					if (ListBall [Index].Colour [3] == (int)AllCommans.BallName.GearBall) {
						int temp = Index + ListBall [Index].Links [3];
						GearWorking (ListBall [Index].Colour [1], Index + ListBall [Index].Links [1], temp + ListBall[temp].Links[1]);
					} else {
						GearWorking (ListBall [Index].Colour [1], Index + ListBall [Index].Links [1], Index+ListBall[Index].Links[3]);
					}
					if (ListBall [Index].Colour [5] == (int)AllCommans.BallName.GearBall) {
						int temp = Index + ListBall [Index].Links [5];
						GearWorking (ListBall [Index].Colour [3], Index + ListBall [Index].Links [3], temp + ListBall[temp].Links[3]);
					} else {
						GearWorking (ListBall [Index].Colour [3], Index + ListBall [Index].Links [3], Index+ListBall[Index].Links[5]);
					}
					if (ListBall [Index].Colour [4] == (int)AllCommans.BallName.GearBall) {
						int temp = Index + ListBall [Index].Links [4];
						GearWorking (ListBall [Index].Colour [5], Index + ListBall [Index].Links [5], temp + ListBall[temp].Links[5]);
					} else {
						GearWorking (ListBall [Index].Colour [5], Index + ListBall [Index].Links [5], Index+ListBall[Index].Links[4]);
					}
					if (ListBall [Index].Colour [2] == (int)AllCommans.BallName.GearBall) {
						int temp = Index + ListBall [Index].Links [2];
						GearWorking (ListBall [Index].Colour [4], Index + ListBall [Index].Links [4], temp + ListBall[temp].Links[4]);
					} else {
						GearWorking (ListBall [Index].Colour [4], Index + ListBall [Index].Links [4], Index+ListBall[Index].Links[2]);
					}
				}
			}
		}
		/// <summary>
		/// Creating rotational effect for gear
		/// </summary>
		/// <param name="GI">G index</param>
		private void GearRotation(int GI)
		{
			StructVBallRotation.Index = GI;
			// Each turn rotates the gear by 60 degrees, one hex side, over 1 second.
			StructVBallRotation.final = ListBall [GI].Rotation + 60;
			StructVBallRotation._tweenObj = new TweenObject ();
			StructVBallRotation._tweenObj.Location = Vector2 (ListBall [GI].Rotation, 0);
			StructVBallRotation._tweenObj.Equation = TweenEquations.easeNone;
			InitializeTween(StructVBallRotation._tweenObj,StructVBallRotation._tweenObj.Location, Vector2(StructVBallRotation.final, 0), 1f);
			ListGearRotation.Add (StructVBallRotation);
		}
		/// <summary>
		/// Performing functionality for gear
		/// </summary>
		/// <param name="CurrentIndex">Current index.</param>
		/// <param name="FinalIndex">Final index.</param>
		private void GearWorking(int Color,int CurrentIndex, int FinalIndex)
		{
			// A move is skipped when either index is past the end of the list or the target is a
			// gear. Otherwise the ball leaves the timer list, even a gear that does not move.
			if (FinalIndex < ListBall.Count && CurrentIndex < ListBall.Count&&ListBall[FinalIndex]._Colour!=(int)AllCommans.BallName.GearBall) {
				if (ListBallWithTimmer.Contains (CurrentIndex)) {
					ListBallWithTimmer.Remove (CurrentIndex);
				}
				if (Color != (int)AllCommans.BallName.GearBall) {
					StructVBall._Colour = Color;
					StructVBall.VBall = ListBall [CurrentIndex];
					StructVBall.Index = FinalIndex;
					StructVBall._tweenObj = new TweenObject ();
					StructVBall._tweenObj.Location = ListBall [CurrentIndex].OffSet;
					StructVBall._tweenObj.Equation = TweenEquations.easeNone;
					InitializeTween (StructVBall._tweenObj, StructVBall._tweenObj.Location, ListBall [FinalIndex].OffSet, 1f);
					ListVGear.Add (StructVBall);
					StructBallProp = ListBall [CurrentIndex];
					// The source ball is hidden while its copy tweens to the target. The ball
					// itself is placed when the tween in ListVGear ends.
					StructBallProp.IsAppear = false;
					ListBall [CurrentIndex] = StructBallProp;
				}
			}
		}
		/// <summary>
		/// Octpous working for random shooting fire ball
		/// </summary>
		private void UpdateOctopus()
		{
			for (int i = 0; i < ListOctopus.Count; i++) {
				// An octopus acts only while its ball is still Fire and lies within the last 10
				// rows.
				if (ListBall.Count > ListOctopus [i].X && ListBall [ListOctopus [i].X]._Colour == (int)AllCommans.BallName.Fire && ListOctopus [i].X > ListBall.Count-(10*_MaxCol)) {
					// Y is a shot countdown. When it reaches 1 it resets to 3, and up to 3
					// fireballs of random colour 0..5 fly to empty cells that touch an occupied
					// neighbour.
					if (ListOctopus [i].Y != 1) {
						ListOctopus [i] = Point (ListOctopus [i].X, ListOctopus [i].Y - 1);
					} else {
						List<int> Temp = new List<int>();
						ListOctopus [i] = Point (ListOctopus [i].X, 3);
						// Integer division then multiplication rounds down to the start of the
						// octopus's row. For example, X = 27 with _MaxCol = 10 gives 20, so
						// targets come only from that row onward.
						int Position = ListOctopus [i].X / _MaxCol;
						Position *= _MaxCol;
						for (int j = Position; j < ListBall.Count; j++) {
							if (j < ListBall.Count && ListBall [j]._Colour == -1 && IsNeighbourAvilable (j)) {
								Temp.Add (j);
							}
						}
						for (int j = 0; j < 3; j++) {
							if (Temp.Count > 0) {
								Position = ran.Next (0, Temp.Count);
								StructVBall._Colour = ran.Next (0, 6);
								StructVBall.Index = Temp [Position];
								StructVBall.FinalPosition = ListBall [Temp [Position]].OffSet;
								StructVBall._tweenObj = new TweenObject ();
								StructVBall._tweenObj.Equation = TweenEquations.easeInOutSine;
								StructVBall._tweenObj.Location = ListBall [ListOctopus [i].X].OffSet;
								InitializeTween (StructVBall._tweenObj, StructVBall._tweenObj.Location, StructVBall.FinalPosition, 2f);
								ListOctopusFireBall.Add (StructVBall);
								Temp.RemoveAt (Position);
							} else {
								break;
							}
						}
					}
				}
				else if((ListBall.Count > ListOctopus [i].X && ListBall [ListOctopus [i].X]._Colour == -1)||(ListBall.Count-1<ListOctopus [i].X) ){
					ListOctopus.RemoveAt (i);
					i--;
				}
			}
		}
		/// <summary>
		/// Check if ball has any neighbour available or not
		/// </summary>
		/// <returns><c>true</c>, if neighbour available was ised, <c>false</c> otherwise.</returns>
		private bool IsNeighbourAvilable(int Ro){
			for (int i = 0; i < 6; i++) {
				// A link of 0 points at the ball itself, so an occupied ball always counts as
				// having a neighbour. Only the upper bound is checked, so a negative link on row 0
				// is expected to be 0.
				if (Ro + ListBall [Ro].Links [i] < ListBall.Count && ListBall [Ro + ListBall [Ro].Links [i]]._Colour != -1) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// changing the status of shell ball
		/// </summary>
		private void UpdateShellStatus()
		{
			for (int i = 0; i < ListBall.Count; i++)
			{
				// Shell states cycle 1 → 2 → 3 → 4 → 1 on each timer tick. State 3 shows an empty
				// shell and state 4 brings back the stored ShellBall colour. A ball cleared while
				// in state 1 leaves the cycle at state 0.
				switch (ListBall [i].ShellState)
				{
					case 1:
						if (ListBall [i]._Colour == -1) {
							StructBallProp = ListBall [i];
							StructBallProp.ShellState = 0;
							StructBallProp.ShellBall = ListBall [i]._Colour;
							ListBall [i] = StructBallProp;
							checkDisjoint = true;
							
						} else {
							StructBallProp = ListBall [i];
							StructBallProp.ShellState = 2;
							ListBall [i] = StructBallProp;
							CounterShell = 0;
						}
						isShell = true;
						break;
					case 2:
						StructBallProp = ListBall [i];
						StructBallProp.ShellState = 3;
						ListBall [i] = StructBallProp;
						ChangeBallColor (i, (int)AllCommans.BallName.EmptyShell);
						isShell=false;
						break;
					case 3:
						StructBallProp = ListBall [i];
						StructBallProp.ShellState = 4;
						ListBall [i] = StructBallProp;
						ChangeBallColor (i, ListBall[i].ShellBall);
						isShell = true;
						CounterShell = 0;
						break;
					case 4:
						StructBallProp = ListBall [i];
						StructBallProp.ShellState = 1;
						ListBall [i] = StructBallProp;
						isShell=false;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Functionality for timmer ball
		/// </summary>
		private void UpdateCheckForTimeBranch()
		{
			int TempColour, Index;
			for (int i = 0; i < ListBallWithTimmer.Count; i++)
			{
				// Cleared balls are dropped first so a branch recolour never touches an empty
				// cell.
				if (ListBall [ListBallWithTimmer [i]]._Colour == -1)
				{
					ListBallWithTimmer.RemoveAt (i);
					i--;
				}
			}
			for (int i = 0; i < ListBallTimmer.Count; i++)
			{
				ListBallTimmer[i]--;
				if (ListBallTimmer [i] == 0)
				{
					TempColour = ran.Next (0, 6);
					for (int j = 0; j < ListBallWithTimmer.Count; j++)
					{
						Index = ListBallWithTimmer [j];
						if (ListBall [Index].CategoryNo == i)
						{
							ChangeBallColor (Index, TempColour);
						}
					}
					// After the first, random countdown, every branch changes colour every 3
					// shots.
					ListBallTimmer [i] = 3;
				}
			}
			changeBallTimmer = false;
		}
		/// <summary>
		/// Check if shooted ball has proper y speed or not
		/// </summary>
		private void checkeForYspeed()
		{
			for (int i = 0; i < ListShootedBall.Count; i++)
			{
				// The vertical speed is forced back to the stored YSpeed each frame, so collisions
				// only change X. Balls above y = -8 are removed and i steps back.
				if (ListShootedBall [i]._Ball.LinearVelocity.Y != ListShootedBall [i].YSpeed)
				{
					ListShootedBall [i]._Ball.LinearVelocity = Vector2 (ListShootedBall [i]._Ball.LinearVelocity.X, ListShootedBall [i].YSpeed);
				}
				if (ListShootedBall [i]._Ball.Position.Y < -8) {
					_MyWorld.RemoveBody (ListShootedBall [i]._Ball);
					ListShootedBall.RemoveAt (i);
					i--;
				}
			}
		}
		/// <summary>
		/// To generate pop sound when collision occurs
		/// </summary>
		private void popSound()
		{
			// This cycles through pop0..pop8.
			if (Soundpop < 8) {
				Soundpop++;
			} else {
				Soundpop = 0;
			}
			AudioManager.PlaySound ("pop"+Soundpop);
		}
		private void FishSound()
		{
			MainPage.DailyTaskVariable [0]++;
			MainPage.storeDTS(0,MainPage.DailyTaskVariable [0]);
			AudioManager.PlaySound("fish"+FishSoun);
			FishSoun++;
			// This cycles through fish0..fish5.
			if (FishSoun > 5)
				FishSoun = 0;
		}
		/// <summary>
		/// Check to go to defeat animation or to next level
		/// </summary>
		/// <param name="IsComplete">Is complete.</param>
		private void GameStatus(int IsComplete)
		{
			DBHelper.DatabaseHelperClass dbHelper = new DBHelper.DatabaseHelperClass ();
			// The summary opens only while no purchase menu is shown (purchaseMenu == -1).
			if (purchaseMenu == -1) {

				switch (IsComplete) {
				case 1:
					// Play Level Complete Music
					AudioManager.PlaySound ("levelcomp");

					if (GoScore >= Star3) {
						GameSummary.GotStar = 3;
					} else if (GoScore >= Star2) {
						GameSummary.GotStar = 2;
					} else if (GoScore>=Star1) {
						GameSummary.GotStar = 1;	
					} else {
						// A win below Star1 still gives half a star, so the coin reward below is 2
						// (0.5 × 5 cast to int).
						GameSummary.GotStar = 0.5f;
					}
				// Levels already at 3 stars pay a flat 5 coins instead of 5 per star.
				if(MainPage.starList[LevelNo-1]<3)
				{
					ScreenManager.CoinForPurchase+=(int)(GameSummary.GotStar*5);
					GameSummary.rewardedCoin = (int)(GameSummary.GotStar * 5);
				}else
				{
					ScreenManager.CoinForPurchase+=5;
					GameSummary.rewardedCoin = 5;
				}
					// Unlock the next one as well
					if (MainPage.LevelNumber == LevelNo && LevelNo<MainPage.Instance.LastLevel) {
						// Task 3 completion
						MainPage.DailyTaskVariable [3]++;
						MainPage.storeDTS (3, MainPage.DailyTaskVariable [3]);

						MainPage.LevelNumber++;
					    MainPage.storeLevelAndTotalScore ();
					}

					// The (int) cast turns a 0.5-star win into 0 stars in storage.
					MainPage.storeStar (LevelNo, (int)GameSummary.GotStar,(int)GoScore,0);

					dbHelper.UpdatePowerInfo (5, ScreenManager.CoinForPurchase, ScreenManager.CoinForPurchase);
					isGameSummaryPage = true;
					GameSummary.isLevelComplete = true;
					screenManager.setCurrentScreen (GameSummary.Instance, true);

					break;
				case 2:
					// Lose Music
					AudioManager.PlaySound ("levelfail");

					GameSummary.GotStar = 0.5f;
					ScreenManager.CoinForPurchase+=3;
					isGameSummaryPage = true;
					GameSummary.isLevelComplete = false;
					dbHelper.UpdatePowerInfo (5, ScreenManager.CoinForPurchase,ScreenManager.CoinForPurchase);
					screenManager.setCurrentScreen (GameSummary.Instance, true);
					break;	
				default:
					break;
				}
			}
		}
		public void OnSkip()
		{
			EndButton = true;
			OfferPurchase = false;
		}
		private void OnPurchaseOfBall(int AddMoreBall)
		{
			MaxBall = AddMoreBall;
			for(int i=0;i<ListInventory.Count;i++)
			{
				if (ListInventory [i]._Colour == -1)
				{
					_MyWorld.RemoveBody (ListInventory [i]._Ball);
					ListInventory.RemoveAt (i);
					i--;
					if (ListInventory.Count > 0) {
						ListInventory [0]._Ball.Position = Vector2 (0, 5.5f);
					}
				}
			}
			// This refills the launcher to two slots, bottom first and then top.
			for (int i = ListInventory.Count; i < 2; i++) {
				AddInventory ((int)AllCommans.BallName.BallNone);
				if (i == 0) {
					InventoryUpdationNew (0, 2, (int)AllCommans.CapsuleState.Bottom);
				} else if (i == 1) {
					InventoryUpdationNew (1, 2, (int)AllCommans.CapsuleState.Top);
				}
			}
			OfferPurchase = false;
			Adjust = 4;
		}
		/// <summary>
		/// The tween's end sets _tween.complete.isFinished, which UpdateAddOrDeleteBody waits for.
		/// </summary>
		private void InitializeTween(TweenObject _tween, Vector2 From, Vector2 To, float InTime)
		{
			_tween.Location = From;
			Tween.to (_tween, (int)Accesors.Position, InTime).ease (_tween.Equation).target (To.X, To.Y).start (screenManager.tweenManager).setCallback (_tween.complete);
		}
		private bool AllowToDele()
		{
			// This returns true only when the first _MaxCol entries, the top row, are all empty or
			// missing.
			for (int i = 0; i < _MaxCol; i++) {
				if (ListBall.Count>i&&ListBall [i]._Colour != -1) {
					return false;
				}
			}
			return true;
		}
		private void AddToRemoveList(int Ind)
		{
			StructShoot._Ball = ListDisjoint [Ind];
			StructShoot._Colour = -1;
			StructShoot._Ball.BodyType = BodyType.Static;
			// A parked body becomes static at x equal to its index in the unused list, far down at
			// y = 200, so parked bodies do not overlap each other.
			StructShoot._Ball.Position = Vector2 (ListUnusedDisjoint.Count,200);
			StructShoot._Ball.UserData = Vector2(-1,0);
			ListUnusedDisjoint.Add (StructShoot);
			ListDisjoint.RemoveAt (Ind);
		}
		/// <summary>
		/// Runs each frame after the touch: applies and removes what the tweens, animations and
		/// falling bodies started once they end, fills the launcher at the start of a level, counts
		/// the score and the freed fish, and ends the level when it is won or the shots run out.
		/// A tween has ended when its complete flag is set (InitializeTween).
		/// </summary>
		private void UpdateAddOrDeleteBody()
		{
			// The launcher is empty only at the start of a level: two balls slide onto their stands
			// as after a purchase of moves, a stand beyond the moves left staying empty.
			for (int i = ListInventory.Count; i < 2; i++) {
				AddInventory (i < MaxBall ? (int)AllCommans.BallName.BallNone : (int)AllCommans.BallName.EmptyBall);
				InventoryUpdationNew (i, 2, i);
			}
			// A settled shot shows in its cell once its flying copy arrives.
			for (int i = 0; i < ListVBall.Count; i++) {
				if (ListVBall [i]._tweenObj.complete.isFinished) {
					if (ListVBall [i].Index < ListBall.Count) {
						StructBallProp = ListBall [ListVBall [i].Index];
						StructBallProp.IsAppear = true;
						ListBall [ListVBall [i].Index] = StructBallProp;
					}
					ListVBall.RemoveAt (i);
					i--;
				}
			}
			// A ball moved round a gear takes its new cell with its shell and timer. A gear at the
			// edge of the board moves itself as its missing neighbour, so the gears are shown again.
			for (int i = 0; i < ListVGear.Count; i++) {
				if (ListVGear [i]._tweenObj.complete.isFinished) {
					VirtualBall LVBall = ListVGear [i];
					if (LVBall.Index < ListBall.Count) {
						ChangeBallColor (LVBall.Index, LVBall._Colour);
						StructBallProp = ListBall [LVBall.Index];
						StructBallProp.IsAppear = true;
						StructBallProp.ShellState = LVBall.VBall.ShellState;
						StructBallProp.ShellBall = LVBall.VBall.ShellBall;
						StructBallProp.CategoryNo = LVBall.VBall.CategoryNo;
						ListBall [LVBall.Index] = StructBallProp;
						if (LVBall.VBall.CategoryNo != -1 && !ListBallWithTimmer.Contains (LVBall.Index))
							ListBallWithTimmer.Add (LVBall.Index);
					}
					ListVGear.RemoveAt (i);
					i--;
					for (int j = 0; ListVGear.Count == 0 && j < ListGear.Count; j++) {
						if (ListGear [j] < ListBall.Count) {
							StructBallProp = ListBall [ListGear [j]];
							StructBallProp.IsAppear = true;
							ListBall [ListGear [j]] = StructBallProp;
						}
					}
				}
			}
			for (int i = 0; i < ListGearRotation.Count; i++) {
				if (ListGearRotation [i].Index < ListBall.Count) {
					StructBallProp = ListBall [ListGearRotation [i].Index];
					StructBallProp.Rotation = ListGearRotation [i]._tweenObj.Location.X;
					ListBall [ListGearRotation [i].Index] = StructBallProp;
				}
				if (ListGearRotation [i]._tweenObj.complete.isFinished) {
					ListGearRotation.RemoveAt (i);
					i--;
				}
			}
			// A launcher ball that slid to its stand gets its colour back (InventoryUpdationNew,
			// InventorySwap).
			for (int i = 0; i < ListInventorySwap.Count; i++) {
				if (ListInventorySwap [i]._tweenObj.complete.isFinished) {
					if (ListInventorySwap [i].Index < ListInventory.Count) {
						StructShoot = ListInventory [ListInventorySwap [i].Index];
						StructShoot._Colour = ListInventorySwap [i]._Colour;
						ListInventory [ListInventorySwap [i].Index] = StructShoot;
					}
					ListInventorySwap.RemoveAt (i);
					i--;
				}
			}
			// The incrementor's tokens fly to the launcher one after the other; a waiting token lies
			// on the board (drawn at Map.Position + Location).
			if (ListIncrementory.Count > 0 && ListIncrementory [0]._tweenObj.complete.isFinished) {
				ListIncrementory.RemoveAt (0);
				if (ListIncrementory.Count > 0)
					InitializeTween (ListIncrementory [0]._tweenObj, ListIncrementory [0]._tweenObj.Location + Map.Position, ListIncrementory [0].FinalPosition, 0.2f);
			}
			// A fireball's flame breaks its target when it arrives.
			for (int i = 0; i < ListVFire.Count; i++) {
				if (ListVFire [i]._tweenObj.complete.isFinished) {
					int Ind = ListVFire [i].Index;
					if (Ind < ListBall.Count && BallIsColorBall (ListBall [Ind]._Colour)) {
						ListAnimationFireBlast.Add (GetAnimate (ListBall [Ind]._Colour, ListBall [Ind].OffSet, 0, 1));
						BlastAt (Ind);
						checkDisjoint = true;
					}
					ListVFire.RemoveAt (i);
					i--;
				}
			}
			// An octopus's ball fills the empty cell it was fired at.
			for (int i = 0; i < ListOctopusFireBall.Count; i++) {
				if (ListOctopusFireBall [i]._tweenObj.complete.isFinished) {
					int Ind = ListOctopusFireBall [i].Index;
					if (Ind < ListBall.Count && ListBall [Ind]._Colour == -1) {
						ChangeBallColor (Ind, ListOctopusFireBall [i]._Colour);
						AddToChangeScale (Ind, 10);
					}
					ListOctopusFireBall.RemoveAt (i);
					i--;
				}
			}
			if (StructBlackHole._tweenObj != null && StructBlackHole._tweenObj.complete.isFinished) {
				StructBlackHole._tweenObj = null;
			}
			// A booster that reached its place: boosters 0 to 2 now follow the drag; boosters 3 and 4
			// and the electric shock (5) load the launcher ball as what they fly as: the bomb (39),
			// the rainbow (17) and the electric bomb (18).
			if (_TweenPowerMovement._tweenObj != null && _TweenPowerMovement._tweenObj.complete.isFinished && (PowerActive < 3 || ListInventorySwap.Count == 0)) {
				if (PowerActive > 2 && ListInventory.Count > 0) {
					StructShoot = ListInventory [0];
					StructShoot._Colour = PowerActive == 3 ? 39 : PowerActive == 4 ? 17 : 18;
					ListInventory [0] = StructShoot;
					if (PowerActive < 5) {
						PowerCount [PowerActive]--;
						DBHelper.DatabaseHelperClass MyDb = new DBHelper.DatabaseHelperClass ();
						MyDb.UpdatePowerInfo (PowerActive, PowerCount [PowerActive], ScreenManager.CoinForPurchase);
					}
					PowerActive = -1;
					_TweenPowerMovement._Colour = -1;
				}
				_TweenPowerMovement._tweenObj = null;
			}
			// Boosters 0 to 2 aim at the ball under the dragged icon (PowerWorkOnBubble, 0 for none):
			// the hammer at that ball, the row brush at the colour balls of its row, the colour
			// eliminator at every ball of its colour.
			if (PowerActive > -1 && PowerActive < 3 && _TweenPowerMovement._tweenObj == null) {
				ListEffectedBall.Clear ();
				PowerWorkOnBubble = 0;
				for (int i = 0; i < ListBall.Count; i++) {
					if (ListBall [i]._Colour != -1 && (Map.Position + ListBall [i].OffSet - PowerDragPos).Length () < 0.5f)
						PowerWorkOnBubble = i;
				}
				for (int i = 0; PowerWorkOnBubble > 0 && !BallIsBird (ListBall [PowerWorkOnBubble]._Colour) && i < ListBall.Count; i++) {
					if ((PowerActive == 0 && i == PowerWorkOnBubble)
					    || (PowerActive == 1 && i / _MaxCol == PowerWorkOnBubble / _MaxCol && BallIsColorBall (ListBall [i]._Colour) && BallIsColorBall (ListBall [PowerWorkOnBubble]._Colour))
					    || (PowerActive == 2 && ListBall [i]._Colour == ListBall [PowerWorkOnBubble]._Colour && BallIsColorBall (ListBall [i]._Colour)))
						ListEffectedBall.Add (i);
				}
			}
			// A bought booster is credited when it lands in its slot.
			if (_TweenPowerPurchase._tweenObj != null && _TweenPowerPurchase._tweenObj.complete.isFinished) {
				PowerCount [_TweenPowerPurchase._Colour] += _TweenPowerPurchase.Index;
				_TweenPowerPurchase._tweenObj = null;
			}
			UpdateAnimation (ListAnimationBlast, TexBlast.GetLength (1));
			UpdateAnimation (ListAnimationGermBlast, 2 * GermBlast.Length);
			UpdateAnimation (ListAnimationHalfBalllBlast, 4 * TexHalfBall.Length);
			UpdateAnimation (ListAnimationBubbleBreak, TexBubbleBreak.Length);
			UpdateAnimation (ListAnimationFillerBreak, TexFillerBreak.Length);
			UpdateAnimation (ListAnimationBomb, TexBomb.Length);
			UpdateAnimation (ListAnimationElectric, 10);
			UpdateAnimation (ListAnimationFireBlast, TexBlast.GetLength (1));
			// A germ that attacked a landed ball turns it into a germ after its frames (Germ[Y / 3]).
			for (int i = 0; i < ListGermAttack.Count; i++) {
				if (ListGermAttack [i].Y < 3 * Germ.Length - 1) {
					ListGermAttack [i] = Point (ListGermAttack [i].X, ListGermAttack [i].Y + 1);
				} else {
					if (ListGermAttack [i].X < ListBall.Count && ListBall [ListGermAttack [i].X]._Colour != -1) {
						ChangeBallColor (ListGermAttack [i].X, 28);
						UpdateGermMatch (ListGermAttack [i].X);
					}
					ListGermAttack.RemoveAt (i);
					i--;
				}
			}
			// A ball that popped in (AddToChangeScale) grows back to scale 1.
			for (int i = 0; i < ChangeInScale.Count; i++) {
				if (ChangeInScale [i] < ListBall.Count && ListBall [ChangeInScale [i]].Scale > 1) {
					StructBallProp = ListBall [ChangeInScale [i]];
					StructBallProp.Scale = Math.Max (1, StructBallProp.Scale - 1);
					ListBall [ChangeInScale [i]] = StructBallProp;
				} else {
					ChangeInScale.RemoveAt (i);
					i--;
				}
			}
			// Score popups rise and shrink, then their score is added; the shown score counts up to it.
			for (int i = 0; i < ListScore.Count; i++) {
				TypeScore LScore = ListScore [i];
				LScore.Pos.Y -= 0.02f;
				LScore.Scale -= 0.02f;
				if (LScore.Scale < 0.4f) {
					LevelScore += LScore.Score;
					ListScore.RemoveAt (i);
					i--;
				} else
					ListScore [i] = LScore;
			}
			GoScore = Math.Min (LevelScore, GoScore + Math.Max (10, (int)((LevelScore - GoScore) / 10)));
			for (int i = 0; i < ListEncourage.Count; i++) {
				Encour LEncour = ListEncourage [i];
				LEncour.EnColor -= 0.03f;
				if (LEncour.EnColor <= 0) {
					ListEncourage.RemoveAt (i);
					i--;
				} else
					ListEncourage [i] = LEncour;
			}
			// The first freed fish swims off over ten frames (CountBirdFree) and counts as rescued.
			if (ListBirdAfterFree.Count > 0 && CountBirdFree >= 10) {
				ListBirdAfterFree.RemoveAt (0);
				CountBirdFree = 0;
				TotalFishFree++;
				FishSound ();
			}
			// Balls cut loose hang for a few frames, then fall as bodies; a fish among them is freed,
			// as in BlastAt.
			if (ListBeforeDisjoint.Count > 0 && ++delayListbefore > 10) {
				for (int i = 0; i < ListBeforeDisjoint.Count; i++) {
					if (BallIsBird (ListBeforeDisjoint [i]._Colour))
						ListBirdAfterFree.Add (ListBeforeDisjoint [i]);
					else
						CreatedFallingBall (ListBeforeDisjoint [i]._Colour, Map.Position + ListBeforeDisjoint [i].OffSet);
				}
				ListBeforeDisjoint.Clear ();
				delayListbefore = 0;
			}
			// A falling body that dropped past the pots is parked for reuse and scores ScoreMeter in
			// the pot it fell through; the pots lie between the Pot sides, their scores at RecScore.
			for (int i = 0; i < ListDisjoint.Count; i++) {
				if (ListDisjoint [i].Position.Y > 10) {
					int PotNo = 0;
					while (PotNo < RecScore.GetLength (0) - 1 && Pot [PotNo + 1, 0] / 100f < ListDisjoint [i].Position.X)
						PotNo++;
					ListScore.Add (GetScore (ScoreMeter, Vector2 (RecScore [PotNo, 0], RecScore [PotNo, 1]) / 10f, 0.8f, (int)((Vector2)ListDisjoint [i].UserData).X));
					popSound ();
					AddToRemoveList (i);
					i--;
				}
			}
			if (isAddNewRow) {
				AddNewRow ();
				isAddNewRow = false;
			}
			if (Run && ListInventory.Count > 1) {
				checkInventoreyColor ();
			}
			// The level is won when every fish is free, or, on a level without fish, when the top
			// row is clear. After that the shots left are fired one every ten frames.
			if (!AfterLevelComplete && TotalFishFree >= TotalFishToRescue && (TotalFishToRescue > 0 || AllowToDele ())) {
				AfterLevelComplete = true;
			}
			if (AfterLevelComplete && !TriggerWait && ++ShootCount > 10) {
				TriggerWait = true;
				ShootCount = 0;
			}
			// Out of shots before the win: once all has settled, moves are offered for coins (menu
			// 5), then for a video (menu 6); declining them, or running out again, fails the level.
			if (!AfterLevelComplete && purchaseMenu == -1 && PowerActive == -1 && MaxBall < 1 && ListShootedBall.Count == 0 && ListVBall.Count == 0 && ListPerformMatch.Count == 0 && !checkDisjoint
			    && ListBeforeDisjoint.Count == 0 && ListBirdAfterFree.Count == 0 && ListIncrementory.Count == 0 && ListInventorySwap.Count == 0) {
				if (waitFail < 30) {
					waitFail++;
				} else {
					waitFail = 0;
					if (!displayedofferpuchase) {
						displayedofferpuchase = true;
						purchaseMenu = 5;
					} else if (watchTogetMoves && screenManager.Is_Any_Video_Ad_Available ()) {
						watchTogetMoves = false;
						purchaseMenu = 6;
					} else {
						GameStatus (2);
					}
				}
			}
		}
		/// <summary>
		/// Steps each animation one frame and drops it once Counter / TimeForEachFrame reaches
		/// NoOfFrame, the number of frames its drawing has.
		/// </summary>
		private void UpdateAnimation(List<Animate> LAnimation, int NoOfFrame)
		{
			for (int i = 0; i < LAnimation.Count; i++) {
				Animate LAnimate = LAnimation [i];
				LAnimate.Counter++;
				if (LAnimate.Counter / LAnimate.TimeForEachFrame >= NoOfFrame) {
					LAnimation.RemoveAt (i);
					i--;
				} else
					LAnimation [i] = LAnimate;
			}
		}
		/// <summary>
		/// Advances the counters the drawing reads: the sprite cycles, the freed fish's frame, the
		/// electric meter (BubblePopped.Y follows the popped count X up to 70) with its heart, the
		/// moves counter's pulse while few moves are left, and the knock-back of the balls round a
		/// landed shot (ReSetPosition: _CounterRes out to 10 and back).
		/// </summary>
		private void UpdateCounter()
		{
			CounterSpark = (CounterSpark + 1) % 360;
			CounterEle = (CounterEle + 1) % 18;
			CounterHole = (CounterHole + 1) % 408;
			CounterScale = (CounterScale + 2) % 100;
			fishCount = (fishCount + 1) % 62;
			CountBirdFree = ListBirdAfterFree.Count > 0 ? CountBirdFree + 1 : 0;
			if (BubblePopped.Y < Math.Min (BubblePopped.X, 70)) {
				BubblePopped.Y++;
			}
			heart.X = (heart.X + 1) % 20;
			heart.Y = BubblePopped.Y >= 70 ? Math.Abs (heart.X - 10) / 50f : 0;
			ScaleMax.X = (ScaleMax.X + 1) % 20;
			ScaleMax.Y = MaxBall < (int)NoOfBall.Five ? Math.Abs (ScaleMax.X - 10) / 50f : 0;
			if (_CounterResStatus == 1 && (_CounterRes += 2) >= 10) {
				_CounterResStatus = 2;
			} else if (_CounterResStatus == 2 && (_CounterRes -= 2) <= 0) {
				_CounterResStatus = 0;
				for (int i = 0; i < ListBall.Count; i++) {
					StructBallProp = ListBall [i];
					StructBallProp.ReSet = Vector2 (0, 0);
					ListBall [i] = StructBallProp;
				}
			}
		}


		#endregion

	}

}
