/*
 * Holds face sprite names paired with float constants; B_FACE_RANDOM and B_FACE_RANDOM_TIME are
 * parallel arrays matched by index.
 */
using UnityEngine;

public class BubbleFaceType  {

		public  const string B_FACE_C1_1 = "b_face_c1_1";
		public const float   B_FACE_C1_1_TIME = 28f;
		public static readonly string[] B_FACE_RANDOM = new string[]{
				"b_face_c1_2",
				"b_face_c101",
				"b_face_c102"
		}; 
		           
		/// <summary>
		/// Entry i belongs to B_FACE_RANDOM[i], e.g. b_face_c101 pairs with 16.
		/// </summary>
		public static readonly float[] B_FACE_RANDOM_TIME = new float[]{
			28f,16f,36f
		};
				public const string  B_FACE_C2 = "b_face_c2";
				public const float  B_FACE_C2_TIME = 57f;
				public const string  B_FACE_C3 = "b_face_c3";  
				public const float  B_FACE_C3_TIME = 4f;
				public const string  B_FACE_C11 = "b_face_c11";
				public const float  B_FACE_C11_TIME = 15f;
				public const string  B_FACE_C12 = "b_face_c12";
				public const float  B_FACE_C12_TIME = 15f;

}
