#!/bin/bash
# Stand-in for a real printer: starts Debian's CUPS scheduler with the cups-pdf virtual
# printer as the default queue "PDF". Every job sent to it is written as a PDF file
# (for root, into ~/PDF), named with its job number so that no job overwrites another.
# Safe to run more than once.
set -e
sed -i 's/^#\?Label .*/Label 1/' /etc/cups/cups-pdf.conf
running() { [ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ]; }
if ! running; then
    cupsd
fi
for i in $(seq 1 50); do
    running && break
    sleep 0.2
done
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd
lpadmin -d PDF
lpstat -d
