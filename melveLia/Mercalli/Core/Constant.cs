/*
 * Holds one semicolon-separated list of wildcard patterns for video file extensions.
 */
namespace melveLia.Mercalli.Core
{
    public static class Constant
    {
        public static readonly string MediaFileSuffixes = "*.avi;*.wmv;*.asf;*.mov;*.mpg;*.mpeg;*.mp4;*.m2v;*.m2t;*.m2ts;*.mts;*.mkv;*.hdmov;*.3gp;*.ts;*.flv;*.m4v;*.mp4v;*.mpv4;*.m1v;*.m2v;*.mp2v;*.mpv2;*.divx";
    }
}
