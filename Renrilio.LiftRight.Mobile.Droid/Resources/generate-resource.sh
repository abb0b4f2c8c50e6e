#!/usr/bin/env bash
# Makes Resource.designer.cs from the Android resources with Debian's aapt, as Xamarin.Android
# does: file names are lowercased for aapt and keep their own case in the C# names.
# Usage: generate-resource.sh <project folder> <work folder> <output .cs>
set -euo pipefail
src="$1"; work="$2"; out="$3"
rm -rf "$work" && mkdir -p "$work/res" "$work/gen"
renames=()
while IFS= read -r file; do
    rel="${file#"$src"/Resources/}"; name="$(basename "$rel")"; lower="$(echo "$name" | tr 'A-Z' 'a-z')"
    install -D "$file" "$work/res/$(dirname "$rel")/$lower"
    dir="$(dirname "$rel")"
    [ "$name" = "$lower" ] || renames+=(-e "/final class ${dir%%-*} /,/}/s/ int ${lower%.*}=/ int ${name%.*}=/")
done < <(find "$src/Resources" -mindepth 2 -type f)
aapt package -f -m -J "$work/gen" -M "$src/Properties/AndroidManifest.xml" -S "$work/res" \
    -I /usr/share/android-framework-res/framework-res.apk
{ sed -E "${renames[@]}" -e 's/^package .*;/namespace Renrilio.LiftRight.Mobile.Droid {/' -e 's/public final class R \{/public partial class Resource {/' \
      -e 's/public static final class (\w)(\w*) \{/public static class \u\1\2 {/' -e 's/public static final int /public const int /' \
      "$(find "$work/gen" -name R.java)"; echo "}"; } > "$out"
