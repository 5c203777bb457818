#!/bin/bash
# Stand-in for a printer: a PDF printer from Debian's packages (cups, printer-driver-cups-pdf).
# Installs them if missing, starts cupsd, adds the printer "PDF" and makes it the default.
# Printed pages land as PDF files in ~/PDF/ (pdftoppm turns them into PNG).
set -euo pipefail
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf poppler-utils >/dev/null
fi
pgrep -x cupsd >/dev/null || cupsd
for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
