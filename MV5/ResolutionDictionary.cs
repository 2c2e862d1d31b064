/*
 * Maps an integer resolution index to a display name and a pixel size, with reverse lookups from a
 * name or a size back to an index. Both tables share their keys from 0 to 54, so one index selects
 * the matching name and size. Reverse lookups go through FindKeyByValue, and -1 is returned if it
 * throws. Because sizes repeat across refresh rates and scan types, a size does not identify one
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MV5
{
    public static partial class ResolutionDictionary
    {
        /// <summary>
        /// Keys run from 0 to 56. Keys 55 and 56 have no entry in indexToWinSize.
        /// </summary>
        static Dictionary<int, string> indexToPresentation = new Dictionary<int, string>()
        {
            {0,"480i/60"},
            {1,"576i/50"},
            {2,"720p/50"},
            {3,"720p/59"},
            {4,"720p/60"},
            {5,"1080i/50"},
            {6,"1080i/59"},
            {7,"1080i/60"},
            {8,"1080p/23"},
            {9,"1080p/24"},
            {10,"1080p/25"},
            {11,"1080p/29"},
            {12,"1080p/30"},
            {13,"1080p/50"},
            {14,"1080p/59"},
            {15,"1080p/60"},
            {16,"1080sf/23"},
            {17,"1080sf/24"},
            {18,"1080sf/25"},
            {19,"1080sf/29"},
            {20,"1080sf/30"},
            {21,"640x480/60"},
            {22,"640x480/72"},
            {23,"640x480/75"},
            {24,"640x480/85"},
            {25,"800x600/60"},
            {26,"800x600/72"},
            {27,"800x600/75"},
            {28,"800x600/85"},
            {29,"1024x768/60"},
            {30,"1024x768/70"},
            {31,"1024x768/75"},
            {32,"1024x768/85"},
            {33,"1152x864/75"},
            {34,"1280x768/60 reduced blanking"},
            {35,"1280x768/60"},
            {36,"1280x768/75"},
            {37,"1280x768/85"},
            {38,"1280x960/60"},
            {39,"1280x960/85"},
            {40,"1280x1024/60"},
            {41,"1280x1024/75"},
            {42,"1360x768/60"},
            {43,"1366x768/60"},
            {44,"1400x1050/60 reduced blanking"},
            {45,"1400x1050/60"},
            {46,"1400x1050/75"},
            {47,"1440x900/60 reduced blanking"},
            {48,"1440x900/60"},
            {49,"1440x900/75"},
            {50,"1440x900/85"},
            {51,"1600x1200/60"},
            {52,"1680x1050/60 reduced blanking"},
            {53,"1680x1050/60"},
            {54,"1920x1200/60 reduced blanking"},
            {55,"Undefined"},
            {56," "}
        };
        /// <summary>
        /// Several indexes share one size, for example keys 2, 3 and 4 all map to 1280x720. Which
        /// of these keys GetIndexFromSize returns depends on FindKeyByValue.
        /// </summary>
        static Dictionary<int, Size> indexToWinSize = new Dictionary<int, Size>()
        {
            {0,new Size(640,480)},
            {1,new Size(720,576)},
            {2,new Size(1280,720)},
            {3,new Size(1280,720)},
            {4,new Size(1280,720)},
            {5,new Size(1920,1080)},
            {6,new Size(1920,1080)},
            {7,new Size(1920,1080)},
            {8,new Size(1920,1080)},
            {9,new Size(1920,1080)},
            {10,new Size(1920,1080)},
            {11,new Size(1920,1080)},
            {12,new Size(1920,1080)},
            {13,new Size(1920,1080)},
            {14,new Size(1920,1080)},
            {15,new Size(1920,1080)},
            {16,new Size(1920,1080)},
            {17,new Size(1920,1080)},
            {18,new Size(1920,1080)},
            {19,new Size(1920,1080)},
            {20,new Size(1920,1080)},
            {21,new Size(640,480)},
            {22,new Size(640,480)},
            {23,new Size(640,480)},
            {24,new Size(640,480)},
            {25,new Size(800,600)},
            {26,new Size(800,600)},
            {27,new Size(800,600)},
            {28,new Size(800,600)},
            {29,new Size(1024,768)},
            {30,new Size(1024,768)},
            {31,new Size(1024,768)},
            {32,new Size(1024,768)},
            {33,new Size(1152,864)},
            {34,new Size(1280,768)},
            {35,new Size(1280,768)},
            {36,new Size(1280,768)},
            {37,new Size(1280,768)},
            {38,new Size(1280,960)},
            {39,new Size(1280,960)},
            {40,new Size(1280,1024)},
            {41,new Size(1280,1024)},
            {42,new Size(1360,768)},
            {43,new Size(1366,768)},
            {44,new Size(1400,1050)},
            {45,new Size(1400,1050)},
            {46,new Size(1400,1050)},
            {47,new Size(1440,900)},
            {48,new Size(1440,900)},
            {49,new Size(1440,900)},
            {50,new Size(1440,900)},
            {51,new Size(1600,1200)},
            {52,new Size(1680,1050)},
            {53,new Size(1680,1050)},
            {54,new Size(1920,1200)}
        };
        /// <summary>
        /// Replaces the caller's reference with a new list of all 57 names, including "Undefined"
        /// and " "; any list that was passed in is left unchanged.
        /// </summary>
        public static void GetListOfResolutions(ref List<string> myList)
        {
            myList = indexToPresentation.Values.ToList();
        }
        /// <summary>
        /// On a missing key, TryGetValue sets rVal to null, so an unknown index such as 57 or -1
        /// returns null rather than string.Empty.
        /// </summary>
        public static string GetStringFromIndex(int index)
        {
            string rVal = string.Empty;
            if (indexToPresentation.TryGetValue(index, out rVal))
            {
                return rVal;
            }
            return rVal;
        }
        /// <summary>
        /// Indexes 55 and 56, and any other missing key, return a 0x0 size, because TryGetValue
        /// writes default(Size) to rVal.
        /// </summary>
        public static Size GetSizeFromIndex(int index)
        {
            Size rVal = new Size(0, 0);
            if (indexToWinSize.TryGetValue(index, out rVal))
            {
                return rVal;
            }
            return rVal;
        }
        /// <summary>
        /// Matches the exact name text, such as "720p/50". Any exception from the search is
        /// swallowed and the method returns -1.
        /// </summary>
        public static int GetIndexFromString(string resName)
        {
            try
            {
                return FindKeyByValue<int,string>(indexToPresentation, resName);
            } catch(Exception ex)
            {

            }
            return -1;
        }

        /// <summary>
        /// The size must match both width and height. An exception from the search returns -1.
        /// </summary>
        public static int GetIndexFromSize(Size size)
        {
            try
            {
                return FindKeyByValue<int, Size>(indexToWinSize,size);
            }
            catch (Exception ex)
            {

            }
            return -1;
        }
    }
}
