namespace XNABubbleShoot
{
    /// <summary>
    /// Named ball codes and launcher slots. The values are the codes and slots that GamePlay
    /// uses (AddInventory(-2) and (-1), shell state 3 stored as 7,
    /// octopus 25, gear 26, birds 50-52, timers 60-66, InventoryUpdationNew(0/1, 2, 0/1)).
    /// </summary>
    public static class AllCommans
    {
        public enum BallName
        {
            BallNone = -2,      // pick a random colour
            EmptyBall = -1,     // empty launcher slot
            EmptyShell = 7,
            Fire = 25,
            GearBall = 26,
            Bird1 = 50,
            Bone_0 = 53,        // first code after the birds
            Timer_Red = 60,     // coloured timers are Timer_Red + colour
            TimerBall = 66      // timer with no colour of its own
        }

        public enum CapsuleState
        {
            Bottom = 0,
            Top = 1
        }
    }

    /// <summary>
    /// Shots left that change how the launcher refills (GamePlay compares MaxBall with 2 and 5).
    /// </summary>
    public enum NoOfBall
    {
        Two = 2,
        Five = 5
    }

    /// <summary>
    /// Which rating prompt FeedbackHelper shows; the first value, the default, shows none.
    /// </summary>
    public enum FeedbackState
    {
        None,
        FirstReview,
        SecondReview,
        ThirdReview,
        FourthReview,
        FIFTHReview
    }

    /// <summary>
    /// Type of MessageBox.drawMassageOn, which no code reads or writes.
    /// </summary>
    public enum massageState
    {
    }

    /// <summary>
    /// Target of the GameState alias in GamePlay.DrawWorld.cs, which no code uses.
    /// </summary>
    public enum GameState
    {
    }
}
