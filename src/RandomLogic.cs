/// <summary>
/// Draws distinct random integers from the half-open range start to end, and checks lists of them.
/// RandomArray fills a pool with those values, then repeatedly picks a random pool slot and swaps
/// it to the shrinking tail so no value is drawn twice. RandomArrayContain does a linear search,
/// and RandomArrayEffect logs a warning and returns false for a null or empty list.
/// </summary>
public class RandomLogic
{
    public RandomLogic()
    {

    }

    public System.Collections.Generic.List<int> RandomArray(int start, int end, int count)
    {
        int randomIndex, temp;
        int tempCount = end - start;
        int[] tempArray = new int[tempCount];
        System.Collections.Generic.List<int> tempRandomArray = new System.Collections.Generic.List<int>();
        // The seed is day-of-year plus minute, so calls with equal sums, such as day 40 minute 5
        // and day 41 minute 4, produce the same sequence.
        System.Random rad = new System.Random(System.DateTime.Now.DayOfYear + System.DateTime.Now.Minute);

        for (int i = 0; i < tempCount; i++)
        {
            tempArray[i] = i + start;
        }

        for (int i = 0; i < count; i++)
        {
            randomIndex = rad.Next(0, tempCount);
            tempRandomArray.Add(tempArray[randomIndex]);

            temp = tempArray[randomIndex];
            // For start 3 and end 6, picking index 0 adds 3 and the pool becomes [5,4,3], so 3
            // drops out of the pool.
            tempArray[randomIndex] = tempArray[tempCount - 1];
            tempArray[tempCount - 1] = temp;

            tempCount--;
        }

        return tempRandomArray;
    }

    public bool RandomArrayContain(System.Collections.Generic.List<int> _randomArray, int num)
    {
        if (null == _randomArray || _randomArray.Count == 0)
        { return false; }

        foreach (int i in _randomArray)
        {
            if (i == num)
            { return true; }
        }

        return false;
    }

    public bool RandomArrayEffect(System.Collections.Generic.List<int> _randomArray)
    {
        if (null == _randomArray || _randomArray.Count == 0)
        {
            Logger.Warning("TaskLogic RandomArray Data Null");
            return false;
        }

        return true;
    }
}
