using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace WebSocketSharp.Net.Security
{
  /// <summary>
  /// Adds DataAvailable on top of System.Net.Security.SslStream. Each constructor only passes its
  /// arguments to the base class, and each one accepts only a NetworkStream as the inner stream.
  /// </summary>
  internal class SslStream : System.Net.Security.SslStream
  {
    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/> class
    /// for the specified stream.
    /// </summary>
    /// <param name="innerStream">
    /// A <see cref="System.Net.Sockets.NetworkStream"/> that provides
    /// the underlying stream of data for network access.
    /// </param>
    public SslStream(System.Net.Sockets.NetworkStream innerStream)
      : base(innerStream)
    {
    }

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/> class for
    /// the specified stream and with the specified stream closure.
    /// </summary>
    /// <param name="innerStream">
    /// A <see cref="System.Net.Sockets.NetworkStream"/> that provides
    /// the underlying stream of data for network access.
    /// </param>
    /// <param name="leaveInnerStreamOpen">
    /// <c>true</c> if the stream is to remain open after the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/>
    /// gets disposed; otherwise, <c>false</c>.
    /// </param>
    public SslStream(System.Net.Sockets.NetworkStream innerStream, bool leaveInnerStreamOpen)
      : base(innerStream, leaveInnerStreamOpen)
    {
    }

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/> class for
    /// the specified stream with the specified stream closure and the
    /// certificate validation handling.
    /// </summary>
    /// <param name="innerStream">
    /// A <see cref="System.Net.Sockets.NetworkStream"/> that provides
    /// the underlying stream of data for network access.
    /// </param>
    /// <param name="leaveInnerStreamOpen">
    /// <c>true</c> if the stream is to remain open after the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/>
    /// gets disposed; otherwise, <c>false</c>.
    /// </param>
    /// <param name="userCertificateValidationCallback">
    /// A <see cref="RemoteCertificateValidationCallback"/> delegate that
    /// references the method used to validate the certificate.
    /// </param>
    public SslStream(
      System.Net.Sockets.NetworkStream innerStream,
      bool leaveInnerStreamOpen,
      RemoteCertificateValidationCallback userCertificateValidationCallback
    ) : base(innerStream, leaveInnerStreamOpen, userCertificateValidationCallback)
    {
    }

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/> class for
    /// the specified stream with the specified stream closure and the
    /// certificate validation and selection handling.
    /// </summary>
    /// <param name="innerStream">
    /// A <see cref="System.Net.Sockets.NetworkStream"/> that provides
    /// the underlying stream of data for network access.
    /// </param>
    /// <param name="leaveInnerStreamOpen">
    /// <c>true</c> if the stream is to remain open after the
    /// <see cref="WebSocketSharp.Net.Security.SslStream"/>
    /// gets disposed; otherwise, <c>false</c>.
    /// </param>
    /// <param name="userCertificateValidationCallback">
    /// A <see cref="RemoteCertificateValidationCallback"/> delegate that
    /// references the method used to validate the certificate.
    /// </param>
    /// <param name="userCertificateSelectionCallback">
    /// A <see cref="LocalCertificateSelectionCallback"/> delegate that
    /// references the method used to select the certificate.
    /// </param>
    public SslStream(
      System.Net.Sockets.NetworkStream innerStream,
      bool leaveInnerStreamOpen,
      RemoteCertificateValidationCallback userCertificateValidationCallback,
      LocalCertificateSelectionCallback userCertificateSelectionCallback
    ) : base(
          innerStream,
          leaveInnerStreamOpen,
          userCertificateValidationCallback,
          userCertificateSelectionCallback
        )
    {
    }

    /// <summary>
    /// Gets a value indicating whether data has been received from
    /// the remote host.
    /// </summary>
    /// <value>
    /// <c>true</c> if data is available; otherwise, <c>false</c>.
    /// </value>
    public bool DataAvailable {
      get {
        // The cast always succeeds because every constructor takes a NetworkStream. The value
        // describes the raw socket, so encrypted bytes waiting there count, but data the TLS layer
        // has already read and buffered does not.
        return ((System.Net.Sockets.NetworkStream) InnerStream).DataAvailable;
      }
    }
  }
}
