namespace MelvaTo
{
    using System;
    using System.Linq;

    /// <summary>
    /// Statistics functions
    /// </summary>
    public class StatisticsFunctions
    {
        /// <summary>
        /// Gets the median of the list of given double dataset
        /// </summary>
        /// <param name="sourcedataset">dataset to get the median of</param>
        /// <returns>Actual median of the dataset</returns>
        public static double GetMedian(double[] sourcedataset, out double[] firsthalf, out double[] secondhalf)
        {
            // Sorts the caller's array in place, so the caller sees its array reordered. An empty
            // input returns 0 with two empty halves.
            if (sourcedataset.Length > 0)
            {
                Array.Sort(sourcedataset);
                double median;

                // if there are more than one data sets
                if (sourcedataset.Length > 1)
                {
                    // if there are an even number of data sets
                    if (sourcedataset.Length % 2 == 0)
                    {
                        int halfOfSet = sourcedataset.Length / 2;
                        firsthalf = new double[halfOfSet];
                        secondhalf = new double[halfOfSet];
                        // With an even count, the median is the mean of the two middle values and
                        // the halves split evenly, so {1,2,3,4} gives a median of 2.5 with halves
                        // {1,2} and {3,4}.
                        median = (sourcedataset[halfOfSet - 1] + sourcedataset[halfOfSet]) / 2;

                        for (int count = 0; count < halfOfSet; count++) // start of the list till 1 less than halfOfSet
                        {
                            firsthalf[count] = sourcedataset[count];
                        }

                        for (int count = halfOfSet; count < sourcedataset.Length; count++) // starting from the halfOfSet to the end of source dataset
                        {
                            secondhalf[count - halfOfSet] = sourcedataset[count];
                        }
                    }
                    else // if the length of the dataset is odd
                    {
                        // With an odd count, the middle value is left out of both halves, so
                        // {1,2,3,4,5} gives a median of 3 with halves {1,2} and {4,5}.
                        int halfOfSet = (sourcedataset.Length - 1) / 2;
                        median = sourcedataset[halfOfSet];
                        firsthalf = new double[halfOfSet];
                        secondhalf = new double[halfOfSet];

                        for (int count = 0; count < halfOfSet; count++)  // start of the list till point before median
                        {
                            firsthalf[count] = sourcedataset[count];
                        }

                        for (int count = halfOfSet + 1; count < sourcedataset.Length; count++)  // from point after median till end of list
                        {
                            secondhalf[count - halfOfSet - 1] = sourcedataset[count];
                        }
                    }
                }
                else // if there is only one element in the data set
                {
                    // A single value goes into firsthalf while secondhalf stays empty, so Q1 of
                    // one value is that value and Q3 is 0.
                    firsthalf = new double[1];
                    firsthalf[0] = sourcedataset[0];
                    secondhalf = new double[0];
                    median = sourcedataset[0];
                }

                return median;
            }

            firsthalf = new double[0];
            secondhalf = new double[0];

            return 0;
        }

        public static double GetMedian(double[] sourcedataset)
        {
            double[] firsthalf, secondhalf;
            return GetMedian(sourcedataset, out firsthalf, out secondhalf);
        }

        /// <summary>
        /// Q1 is the median of the lower half. For {1,2,3,4,5} the lower half is {1,2}, so this
        /// returns 1.5.
        /// </summary>
        public static double GetFirstQuartile(double[] sourcedataset)
        {
            double[] firsthalf, secondhalf;
            GetMedian(sourcedataset, out firsthalf, out secondhalf);
            return GetMedian(firsthalf);
        }

        /// <summary>
        /// Q3 is the median of the upper half. For {1,2,3,4,5} the upper half is {4,5}, so this
        /// returns 4.5. With fewer than two values this returns 0.
        /// </summary>
        public static double GetThirdQuartile(double[] sourcedataset)
        {
            double[] firsthalf, secondhalf;
            GetMedian(sourcedataset, out firsthalf, out secondhalf);
            return GetMedian(secondhalf);
        }
    }
}
