/*
 * Describes an exporter that always reports the H264 kind, an "mp4" suffix and a fixed name,
 * whatever kind is passed in. Creatable depends on the encoder being available.
 * FileWriterGraphBuilder creates the matching export graph builder from this exporter's kind,
 * target and default codec names.
 */
using System.Diagnostics;

namespace DirectShowLib.Conversion.Export
{
    public class MainConceptExporter : Exporter
    {
        private EncoderKind mKind;
        private string mName;
        private string mSuffix;

        public MainConceptExporter(EncoderKind kind)
        {
            mKind = kind;
            // The switch has only a default branch, so every input kind becomes H264.
            switch (kind)
            {
                default:
                    mKind = EncoderKind.H264;
                    mSuffix = "mp4";
                    mName = "MainConcept AVC/H264";
                    break;
            }
            mSuffix = "mp4";
            mName = "MainConcept AVC/H264";
        }

        public override string Name
        {
            [DebuggerStepThrough]
            get { return mName; }
        }

        public override string Suffix
        {
            [DebuggerStepThrough]
            get { return mSuffix; }
        }

        public override EncoderKind Kind
        {
            [DebuggerStepThrough]
            get { return mKind; }
        }

        public override bool Creatable
        {
            [DebuggerStepThrough]
            get { return EncodeGraphBuilder.MainConceptAvailable; }
        }

        public override ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName)
        {
            // Each call creates a new builder for the given output file.
            return new MainConceptExportGraphBuilder(
                graphBuilder,
                Kind,
                Target,
                outputFileName,
                DefaultVideoCodecName,
                DefaultAudioCodecName
                );
        }
    }
}
