/*
 * Generic helpers that treat arrays as growable lists. Every method that changes the length builds
 * a new array through Array.Resize or a temporary List<T> and returns it, so callers must store
 * the result; only Update writes into the array passed in. Add and ResizeArray turn a null array
 * into an empty one, while the other changing methods expect a non-null array. IsArrayNullOrEmpty
 * and ToArrayOrNull treat null and empty arrays the same way.
 */
using System;
using System.Collections.Generic;
namespace QSEQCtrl.Utils
{
    public static class ArrayUtils<T>
    {
        /// <summary>
        /// Used to append any object to end of array
        /// </summary>
        public static T[] Add(T[] array, T newObject)
        {
            // A null array is treated as empty, so Add(null, x) returns the one-element array [x].
            if (array == null)
            {
                array = new T[0];
            }
            // Array.Resize allocates a new array and copies into it; only the local reference is
            // updated, which is why the result must be returned.
            Array.Resize(ref array, array.Length + 1);
            array.SetValue(newObject, array.Length - 1);
            return array;
        }


        /// <summary>
        /// Used to fill any array to fixed length with new value
        /// </summary>
        /// <param name="array"></param>
        /// <param name="newObject"></param>
        /// <param name="newLength"></param>
        /// <returns></returns>
        public static T[] Add(T[] array, T newObject, int newLength)
        {
            // A null array throws here, unlike in the two-argument overload.
            int oldLength = array.Length;
            // The length expression reduces to newLength. For example, [a, b] with x and 4 gives
            // [a, b, x, x]. A newLength below the current length truncates the array and the loop
            // does not run.
            Array.Resize(ref array, array.Length + (newLength - array.Length));
            for (int i = oldLength; i < newLength; i++)
            {
                array.SetValue(newObject, i);
            }
            return array;
        }

        /// <summary>
        /// Used to update any particular index position with new Object
        /// </summary>
        /// <param name="array"></param>
        /// <param name="updatedObject"></param>
        /// <param name="position"></param>
        public static void Update(T[] array, T updatedObject, int position)
        {
            // An index at or past the end is silently ignored, while a negative index still
            // throws.
            if (position < array.Length)
            {
                array[position] = updatedObject;
            }
        }

        /// <summary>
        /// Remove element at particular index position from array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public static T[] RemoveAtIndex(T[] array, int position)
        {
            List<T> tmpArr = new List<T>(array);
            // RemoveAt throws ArgumentOutOfRangeException for a position outside the array.
            tmpArr.RemoveAt(position);
            return tmpArr.ToArray();

        }

        /// <summary>
        /// To remove multiple elements at given index count
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static T[] RemoveAtRange(T[] array, int index, int count)
        {
            List<T> tmpArr = new List<T>(array);
            // For example, [a, b, c, d] with index 1 and count 2 gives [a, d]. A range that
            // reaches past the end throws.
            tmpArr.RemoveRange(index, count);
            return tmpArr.ToArray();
        }

        /// <summary>
        /// Used to remove particular object from array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="deletedObject"></param>
        /// <returns></returns>
        public static T[] Remove(T[] array, T deletedObject)
        {
            List<T> tmpArr = new List<T>(array);
            // Only the first element equal to deletedObject under the default equality comparer is
            // removed. When nothing matches, an unchanged copy is returned.
            tmpArr.Remove(deletedObject);
            return tmpArr.ToArray();

        }

        /// <summary>
        /// Used to fix array size to given length, not used to append element but to update or extend of given size
        /// </summary>
        /// <param name="array"></param>
        /// <param name="newLength"></param>
        /// <returns></returns>
        public static T[] ResizeArray(T[] array, int newLength)
        {
            if (array == null)
            {
                array = new T[0];
            }
            // Growing pads with default(T), so [a] resized to 3 gives [a, default, default].
            // Shrinking drops the tail, and a negative length throws.
            Array.Resize(ref array, array.Length + (newLength - array.Length));
            return array;

        }


        /// <summary>
        /// Used to check array is null or blank
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static bool IsArrayNullOrEmpty(T[] array)
        {
            return (array == null || array.Length == 0);
        }

        /// <summary>
        /// Used to validate array either empty or null, return null in case of empty
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static T[] ToArrayOrNull(T[] array)
        {
            // Normalizes an empty array to null, the same convention AbstractConfigUtils applies
            // when MeasureAbstract ends up empty.
            if(array == null || array.Length == 0)
            {
                return null;
            }
            return array;
        }
    }
}
