// Los 50 niveles de PushCrates2D, del mas facil al mas dificil.
// Cada nivel son unas filas de texto separadas por '|':
// W muro, C caja, X destino, Z caja sobre destino, R robot, lo demas piso.
namespace PushCrates2D
{
    /// <summary>
    /// Holds the built-in puzzle layouts and turns one of them into a fixed-size grid. A caller
    /// passes a 1-based level number, and level() picks that entry and splits it into rows. It then
    /// copies each character into a 17 by 17 array of one-letter strings, padding every cell the
    /// layout does not cover with a space. The array of layouts is a local, so it is rebuilt on
    /// every call and no state is kept between calls.
    /// </summary>
    static class Levels
    {
        // devuelve el mapa del nivel como una cuadricula de 17x17 letras
        public static string[][] level(int level)
        {
            // The entries are in play order, and each one's position in the array is its level
            // number minus one. The layouts are smaller than the grid (7 to 10 characters wide),
            // so each one lands in the top-left corner of the returned map.
            string[] niveles =
            {
                "WWWWWWW|W     W|W RC XW|W     W|WWWWWWW",
                "WWWWWWW|W     W|W     W|WX WW W|W   CRW|W     W|WWWWWWW",
                "WWWWWWW|W   W W|W    RW|W W C W|W     W|W X   W|WWWWWWW",
                "WWWWWWW|WXW   W|W   R W|W  C  W|W   W W|W     W|WWWWWWW",
                "WWWWWWW|W    XW|WR    W|W    WW|W  C WW|W W   W|WWWWWWW",
                "WWWWWWW|WX    W|W RCC W|W    XW|WWWWWWW",
                "WWWWWWWW|W      W|W      W|W  XC  W|WX WRCWW|W   W  W|WW     W|WWWWWWWW",
                "WWWWWWWW|W  W   W|W  XX  W|W WW  RW|W      W|W  C CWW|W  W   W|WWWWWWWW",
                "WWWWWWWW|W   WX W|W      W|W    X W|W C    W|W  CW  W|W W  R W|WWWWWWWW",
                "WWWWWWWW|W  X   W|W      W|W X   WW|W   WC W|WW   CRW|W    W W|WWWWWWWW",
                "WWWWWWWW|W      W|W X  W W|W    X W|WWW CW W|W C    W|W RW   W|WWWWWWWW",
                "WWWWWWWW|W      W|W CC W W|W   W  W|W RW  XW|W  X  WW|W      W|WWWWWWWW",
                "WWWWWWWWW|WRW     W|W C    XW|WXW WWCWW|W  W W  W|W  WXW  W|WCW     W|W       W|WWWWWWWWW",
                "WWWWWWWWW|WXW     W|W   W C W|W ZXW C W|W W R  WW|W       W|W  W W  W|W       W|WWWWWWWWW",
                "WWWWWWWWW|W X     W|W  XW   W|W       W|W R   C W|W    CC W|W     W W|W XW    W|WWWWWWWWW",
                "WWWWWWWWW|W       W|W C WW  W|W      WW|W      XW|WWCW XX W|WW C W  W|W  RW   W|WWWWWWWWW",
                "WWWWWWWWW|WWWWW  XW|WR C XW W|WW WWW  W|W   X W W|W       W|W   C C W|W  W W WW|WWWWWWWWW",
                "WWWWWWWWW|WWX     W|W  W R  W|WW C CCWW|WXWW   WW|W X  W  W|W       W|W       W|WWWWWWWWW",
                "WWWWWWWWW|W    W  W|WXCWW  WW|W       W|W    W  W|W  WW  WW|WC  W CXW|W  X WRWW|WWWWWWWWW",
                "WWWWWWWWW|W XX    W|WW   XCWW|W  W    W|WR    CWW|W       W|W    C  W|W W     W|WWWWWWWWW",
                "WWWWWWWWW|W      WW|W W CC  W|W W  C XW|W  WWW  W|WXR W  WW|W       W|W X     W|WWWWWWWWW",
                "WWWWWWWWW|W WXXX  W|WR W    W|W C     W|W  WW   W|W CWW  WW|W C  W  W|W       W|WWWWWWWWW",
                "WWWWWWWWW|W   WW WW|W   X CRW|W  CW C W|W  XC W W|W X  W  W|WX WWW  W|W   WW  W|WWWWWWWWW",
                "WWWWWWWWW|W ZWR  WW|W WWW C W|W    W  W|W CW W XW|W     C W|W     XXW|W  WW WWW|WWWWWWWWW",
                "WWWWWWWWW|W   W  WW|WWW   WWW|W  CW XXW|W   X   W|W CC    W|WWWRW   W|WXC WW  W|WWWWWWWWW",
                "WWWWWWWWW|W W X  WW|WX     WW|W  W    W|W W     W|WWRC C  W|WZ W  WWW|W WW CXWW|WWWWWWWWW",
                "WWWWWWWWW|W XX W  W|WC      W|W     W W|W    WRWW|W W  WC W|WXC CX  W|W   W   W|WWWWWWWWW",
                "WWWWWWWWW|WW  WWWWW|WX      W|W XX    W|W     X W|WW W  C W|WW CCCWWW|WWW  R WW|WWWWWWWWW",
                "WWWWWWWWW|W    W  W|WC  XXXWW|W R     W|W W   WWW|W  W   WW|WXC CC  W|W    W WW|WWWWWWWWW",
                "WWWWWWWWW|W R    WW|WWW    WW|W      XW|W CCWW  W|WWW  W  W|W CXC X W|W    W XW|WWWWWWWWW",
                "WWWWWWWWW|W W     W|W W X  WW|W  CW CRW|W   C WWW|WC W    W|WXWX   WW|WW    X W|WWWWWWWWW",
                "WWWWWWWWW|W       W|WC   X XW|W   WWX W|W  W    W|WXC C  WW|W WC W RW|W W     W|WWWWWWWWW",
                "WWWWWWWWW|W   XXX W|W    W  W|WR  XW  W|WW W WW W|W CW    W|W  WCCC W|W     W W|WWWWWWWWW",
                "WWWWWWWWW|W X X W W|W       W|WX W WW W|W W  W  W|W  C  W W|WWCC    W|WZRW    W|WWWWWWWWW",
                "WWWWWWWWW|W  W    W|WX   X  W|W W CCW W|WX WWRW W|W    CW W|WX  W C W|W W   W W|WWWWWWWWW",
                "WWWWWWWWWW|W    CXXWW|W  WC C  W|W      W W|WWWX XC WW|W  R  W  W|W W  WWC W|W     X  W|WWWWWWWWWW",
                "WWWWWWWWWW|W X XWXWWW|WXC  WCR W|WW  C    W|WW W  XW W|WWCW   WWW|W     C  W|W  W     W|WWWWWWWWWW",
                "WWWWWWWWWW|W Z W    W|W      XWW|WWW   C  W|W RWZW WZW|WWZ  WW  W|W   W  W W|WW     W W|WWWWWWWWWW",
                "WWWWWWWWWW|WXZW CX WW|WCWW WW  W|W    W C W|WWW  WRWXW|W  W WW  W|WWX   C  W|WW       W|WWWWWWWWWW",
                "WWWWWWWWWW|W   W R  W|WWW WCW XW|WX  W  WCW|W     X  W|WWCWWW CWW|W   Z W  W|WWX      W|WWWWWWWWWW",
                "WWWWWWWWWW|W W   WW W|WR W  W  W|W WW  XW W|W C   CXXW|WWZ WC CWW|W  WX   WW|W W  W   W|WWWWWWWWWW",
                "WWWWWWWWWW|WRW      W|W Z   WW W|W WW WWZ W|W  W    WW|W W  W Z W|W CZ W   W|WX     WWW|WWWWWWWWWW",
                "WWWWWWWWWW|WW      XW|WW WX  WWW|WXC  W   W|WRWW  W WW|W  CXWW ZW|W C CW   W|W WW   WWW|WWWWWWWWWW",
                "WWWWWWWWWW|WWW   WW W|WW   W   W|W RW C W W|W WWWWZ  W|W  WX Z  W|W CXW W  W|W CX    WW|WWWWWWWWWW",
                "WWWWWWWWWW|W      X W|W W W  W W|W  W    XW|W W ZW   W|WW C    XW|WR WCWC  W|WZ W     W|WWWWWWWWWW",
                "WWWWWWWWWW|WW W WRW W|WXX   CC W|WWWWX    W|WWX  C   W|W   W   WW|W   C   WW|W W ZW  WW|WWWWWWWWWW",
                "WWWWWWWWWW|W Z      W|W W  WX  W|W    X W W|WWZXW  C W|W WCW  W W|W  C W  WW|WR    W WW|WWWWWWWWWW",
                "WWWWWWWWWW|WRC XWWW W|WWC C W  W|W  W XWWXW|W  W  W CW|W C      W|W W WX WWW|W WX   WWW|WWWWWWWWWW",
                "WWWWWWWWWW|WX   W   W|W  W ZW  W|WW       W|W XWWW  WW|W CRC  WWW|W WC    XW|W     WZWW|WWWWWWWWWW",
                "WWWWWWWWWW|W   W  W W|W WC  W  W|W   C W  W|W X  WRZWW|W WCW  W W|W    C XXW|WW XW   WW|WWWWWWWWWW",
            };

            // Level numbers start at 1, so level 1 reads niveles[0]. Passing 0, a negative number
            // or anything above the array's length throws IndexOutOfRangeException instead of
            // returning an empty map. For level 1 the split gives five rows of seven characters
            // each.
            string[] filas = niveles[level - 1].Split('|');
            // The outer array holds rows and each inner array holds columns, so callers read
            // map[row][column]. The size is always 17 by 17, whatever the size of the layout.
            string[][] map = new string[17][];
            for (int i = 0; i < 17; i++)
            {
                map[i] = new string[17];
                // Each cell is a one-character string, not a char. A cell past the last row, or
                // past the end of its own row, becomes a space. For level 1, rows 5 to 16 and
                // columns 7 to 16 are all spaces. Any text beyond 17 rows or 17 columns would be
                // dropped without an error.
                for (int j = 0; j < 17; j++)
                    map[i][j] = (i < filas.Length && j < filas[i].Length) ? filas[i][j].ToString() : " ";
            }
            // Each call returns a new array, so a caller may change cells during play without
            // affecting the next load of the same level.
            return map;
        }
    }
}
