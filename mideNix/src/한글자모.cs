/*
 * Splits one precomposed Hangul syllable into initial, medial and final jamo characters by
 * arithmetic on its offset from the first syllable code point; the constructor throws for
 * characters outside that range.
 */
namespace mideNix {
    public class 한글자모 {
        private const int 초성개수 = 19;
        private const int 중성개수 = 21;
        private const int 종성개수 = 28;
        private const int 유니코드한글시작위치 = 44032;
        private const int 유니코드한글끝위치 = 55203;
        private const int 초성시작위치 = 4352;
        private const int 중성시작위치 = 4449;
        private const int 종성시작위치 = 4519;

        public char 초;
        public char 중;
        public char 종;
        private int 한글코드에서의상대위치;

        public 한글자모(char 한글) {
            System.Exception e = new System.Exception("치명적 오류 : 한글이 아닙니다! (T_T)");

            if (!자네가한글인가(한글))
                throw e;

            한글코드에서의상대위치 = 한글 - 유니코드한글시작위치;
            // 588 is 중성개수 times 종성개수 (21 × 28), the syllables per initial; e.g. offset 1 gives
            // initial index 0, medial index 0 and final 4519 + 1.
            초 = (char)(초성시작위치 + 한글코드에서의상대위치 / 588);
            중 = (char)(중성시작위치 + 한글코드에서의상대위치 % 588 / 종성개수);
            종 = (char)(종성시작위치 + 한글코드에서의상대위치 % 종성개수);
        }

        private bool 자네가한글인가(char 한글) {
            if ((유니코드한글시작위치 <= 한글) && (한글 <= 유니코드한글끝위치))
                return true;
            return false;
        }

        public char 초성 {
            get { return 초; }
        }

        public char 중성 {
            get { return 중; }
        }

        public char 종성 {
            get { return 종; }
        }
    }
}
