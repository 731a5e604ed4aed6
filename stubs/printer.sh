#!/usr/bin/env bash
# Stand-in for the printer: a CUPS queue "FAPrinter" on cups-pdf, the default, whose printed jobs
# land as PDF files in the user's ~/PDF.
set -e
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    apt-get install -y cups printer-driver-cups-pdf
fi
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpadmin -p FAPrinter -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd
cupsenable FAPrinter
cupsaccept FAPrinter
lpadmin -d FAPrinter
