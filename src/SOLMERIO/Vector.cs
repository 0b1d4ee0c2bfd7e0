/*
 * A float array wrapper with element-wise arithmetic. Every operator copies its left operand and
 * loops over that operand's length, so the inputs are not changed. A right-hand vector shorter
 * than the left throws IndexOutOfRangeException; a longer one has its extra elements ignored.
 */
using System.Linq;

namespace SOLMERIO
{
    public class Vector
    {
        public float[] elements;

        /// <summary>
        /// Leaves elements null; every other member needs it set first.
        /// </summary>
        public Vector() { }

        /// <summary>
        /// fill is an int converted to float; 0 skips the loop since new arrays are already zeroed.
        /// For example, (3, 2) gives {2, 2, 2}.
        /// </summary>
        public Vector(int size, int fill = 0)
        {
            elements = new float[size];
            if (fill != 0)
            {
                for (int i = 0; i < size; i++)
                {
                    elements[i] = fill;
                }
            }
        }

        /// <summary>
        /// Copies the array, so the two vectors do not share storage.
        /// </summary>
        public Vector(Vector A)
        {
            elements = (float[])A.elements.Clone();
        }

        public Vector(float[] A)
        {
            elements = (float[])A.Clone();
        }

        /// <summary>
        /// Keeps the current length and sets each element to 0.
        /// </summary>
        public void zeros()
        {
            for (int i = 0; i < elements.Count(); i++)
            {
                elements[i] = 0;
            }
        }

        /// <summary>
        /// Replaces the array with a new one of the given length, whatever the old length was.
        /// </summary>
        public void ones(int size)
        {
            elements = new float[size];
            for (int i = 0; i < elements.Count(); i++)
            {
                elements[i] = 1;
            }
        }

        public static Vector operator +(Vector A, Vector B)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] += B.elements[i];
            }
            return res;
        }

        public static Vector operator -(Vector A, Vector B)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] -= B.elements[i];
            }
            return res;
        }

        public static Vector operator *(Vector A, Vector B)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] *= B.elements[i];
            }
            return res;
        }

        /// <summary>
        /// Float division by a zero element gives infinity or NaN rather than an exception.
        /// </summary>
        public static Vector operator /(Vector A, Vector B)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] /= B.elements[i];
            }
            return res;
        }

        /// <summary>
        /// Multiplies by -1, so 0 becomes -0.
        /// </summary>
        public static Vector operator -(Vector A)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] *= -1;
            }
            return res;
        }

        public static Vector operator *(Vector A, float b)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] *= b;
            }
            return res;
        }

        /// <summary>
        /// For example, {2, 4} / 2 gives {1, 2}; b = 0 gives infinities, and NaN for zero elements.
        /// </summary>
        public static Vector operator /(Vector A, float b)
        {
            Vector res = new Vector(A);
            for (int i = 0; i < A.elements.Count(); i++)
            {
                res.elements[i] /= b;
            }
            return res;
        }
    }
}
