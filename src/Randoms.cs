using System;
using System.Collections.Generic;
using System.Linq;

namespace JalraTro
{
    class Randoms
    {
        /// <summary>
        /// This will help to shuffled the question based on the questionslimit name in the
        /// exam property. It is based per config file in the configurator for some 
        /// basic exam settings
        /// </summary>
        List<int> shuffledQuestions;
        public void Customize_Random(int min, int max)
        {
            List<int> questionNumbers = new List<int>();


            // Both ends are included, so min 1 and max 5 gives five values. If min is above max,
            // the list is empty.
            for (int i = min; i <= max; i++)
            {
                questionNumbers.Add(i);
            }


            // Ordering by a fresh Guid gives each value a random position. Every value still
            // appears exactly once.
            shuffledQuestions = questionNumbers.OrderBy(a => Guid.NewGuid()).ToList();
        }

        public int GetRandomValue(int Display_Counter)
        {
            // Display_Counter counts from 1, so 1 returns the first shuffled value.
            // Customize_Random must have run first.
            return shuffledQuestions[Display_Counter-1];
        }
    }
}
