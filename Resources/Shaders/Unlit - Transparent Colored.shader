// Blank placeholder for the shader "Unlit - Transparent Colored" (no real shader code).
