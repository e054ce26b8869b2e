#!/usr/bin/env python3
# Stand-in for the vendor's download sites (www.fa-vendor.example, emea.fa-vendor.example, www.vendor.example,
# emea.vendor.example, dl.vendor.example), from which the viewer library (007) fetches the document lists, the
# viewer's version list and the documents, over http and https. It answers each GET with the file
# <folder>/<host>/<path> of the host the request names (404 when there is none): http on port 80, https on port 443
# with the certificate that setup.sh makes and Mono trusts. Usage: vendor_sites.py <folder>
import functools
import http.server
import os
import ssl
import sys
import threading


class SiteHandler(http.server.SimpleHTTPRequestHandler):
    """Serves the request's path from the folder of the host it names."""

    def translate_path(self, path):
        host = self.headers.get("Host", "").split(":")[0].lower()
        return super().translate_path("/" + host + path)


def serve(folder, port, context=None):
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(SiteHandler, directory=folder))
    if context is not None:
        server.socket = context.wrap_socket(server.socket, server_side=True)
    threading.Thread(target=server.serve_forever, daemon=True).start()


def main():
    folder = os.path.abspath(sys.argv[1])
    cert = os.path.join(os.path.dirname(os.path.abspath(__file__)), "bin")
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(cert, "site.crt"), os.path.join(cert, "site.key"))
    serve(folder, 80)
    serve(folder, 443, context)
    print("vendor sites from " + folder + " on http :80 and https :443", flush=True)
    threading.Event().wait()


if __name__ == "__main__":
    main()
